/*
 * Shows a meter of sprite bars by activating the first cnt entries of m_uiSp and deactivating the
 * rest; cnt must not exceed the array length.
 */
using UnityEngine;

public class NGCUIPvPLoadingLatencyElem : MonoBehaviour
{
    public UISprite[] m_uiSp = new UISprite[6];

    public void Show(int cnt)
    {
        int i = 1;

        for (; i <= cnt; ++i)
        {
            this.m_uiSp[i - 1].gameObject.SetActive(true);
        }

        if (i <= this.m_uiSp.Length)
        {
            for (; i <= this.m_uiSp.Length; ++i)
            {
                this.m_uiSp[i - 1].gameObject.SetActive(false);
            }
        }
    }
}
