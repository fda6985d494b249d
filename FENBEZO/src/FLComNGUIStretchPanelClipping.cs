/*
 * On Start, sets the sibling UIPanel's clip width to its clip height times the screen aspect
 * ratio, optionally sends m_FunctionName to m_Target, then removes itself so this runs only once.
 */
using UnityEngine;

public class FLComNGUIStretchPanelClipping : MonoBehaviour
{
    // 클리핑 조정이 끝나면 불러지는 함수
    public GameObject m_Target;
    public string m_FunctionName;



    void Start()
    {
        UIPanel panel = GetComponent<UIPanel>();

        if (panel)
        {
            float pwidth = panel.clipRange.w * Screen.width / Screen.height;

            panel.clipRange = new Vector4(panel.clipRange.x, panel.clipRange.y, pwidth, panel.clipRange.w);
            panel.Refresh();
        }

        if (m_Target != null && string.IsNullOrEmpty(m_FunctionName) == false)
        {
            m_Target.SendMessage(m_FunctionName);
        }

        Destroy(this);
    }
}
