/*
 * Shows an item's icon and tooltip in a lobby popup, hides it on close and hands selling to the
 * inventory.
 */
using UnityEngine;

public class UI_Item_Info_Default : UI_ActionControl_Popup
{
    public Transform m_trIconParent;
    public NGCUIIcon m_scItem;						// 아이템 아이콘
    public UILabel m_laExplain;						// 설명 글귀
    
    public void Show(NGCItem item)
    {
        // 아이템 아이콘 생성
        if (m_scItem == null)
        {
            // The icon is built only on the first Show and is reused for later items.
            m_scItem = LobbyMgr.root.Instantiate_Icon(m_trIconParent);
            m_scItem.transform.localPosition = new Vector3(-305f, 142f);
            m_scItem.SetDepth(110);
        }
        m_scItem.init(item, null, false);
        m_laExplain.text = item.ToolTip;
        gameObject.SetActive(true);
    }

    protected override void Close()
    {
        gameObject.SetActive(false);
    }

    #region 버튼이벤트

    public void BN_Sell()
    {
        // Passes no item along to the inventory's sell handler.
        LobbyMgr.root.Inventory.BN_Sell();
    }
    #endregion
}
