/*
 * Asks the shared modal dialog manager to show tip help for m_nID on OnClick.
 */
using UnityEngine;

public class UI_TipHelpBtn : MonoBehaviour
{
    public int m_nID;

    void OnClick()
    {
        BSModalDlgMgr.root.ShowTipHelp(m_nID);
    }
}
