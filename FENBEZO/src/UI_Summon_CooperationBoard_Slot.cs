/*
 * Shows one cooperation summon: the registrant's name, how full it is as a percentage, a new
 * marker, and a countdown that disables the join button at zero. A tap clears the new flag and
 * opens the cooperation panel.
 */
using UnityEngine;

public class UI_Summon_CooperationBoard_Slot : MonoBehaviour {

	public UI_ItemInfo	m_uiItemInfo;
	public UILabel		m_laName;
	public UILabel		m_laTime;
	public UILabel		m_laPercent;
	public UISprite		m_spPercent;
	public GameObject	m_objNew;
	public UIButton m_bnJoin;

	NGCItemSummon	m_Item;

	public NGCItemSummon Item { get { return m_Item; } }

	/// <summary>
	/// The prefix is white while time remains and red after expiry. This reads m_Item every frame,
	/// and Show sets the item before activating the slot.
	/// </summary>
	void Update()
	{
		System.TimeSpan ts = m_Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime;
		m_bnJoin.isEnabled = ts.TotalSeconds > 0 ? true : false;
		if (ts.TotalSeconds > 0)
			m_laTime.text = "[FFFFFF]";
		else
			m_laTime.text = "[FF0000]";

		m_laTime.text += DefineNGCGamePlay.TO_TIME(ts);
	}

	void OnDisable()
	{
		m_Item = null;
	}

	public void Show(NGCItemSummon item)
	{
		m_Item = item;
		m_uiItemInfo.SetItemData(LobbyMgr.root.preUIICon, m_Item, m_Item.TakeCount, null);
		m_laName.text = m_Item.RegisterName;

		// Example: 3 of 4 joined gives a fillAmount of 0.75. That rounds to the int 75, which the
		// F2 format prints as "75.00%".
		if(m_Item.JoinCount == 0)
			m_spPercent.fillAmount = 0;
		else
			m_spPercent.fillAmount = m_Item.JoinCount / (float)m_Item.InvolvedCnt;

		if(m_objNew != null)
			m_objNew.SetActive(item.New);

		m_laPercent.text = string.Format("{0:F2}%", (int)SolriRel.MyMath.Rounding(m_spPercent.fillAmount*100, 0));

		gameObject.SetActive(true);
	}

	public void BN_Item()
	{
		if(m_objNew != null)
			m_objNew.SetActive(false);

		m_Item.New = false;
		LobbyMgr.root.UI_Summon_Board.UI_Cooperation.Show(m_Item);
	}
}
