/*
 * Popup for single summons. Show assigns the item, runs the base setDefaultUI, then sets the
 * result icon and explanation text: the exact item for a one-time summon with a single reward, and
 * no icon for random or infinite ones. BN_Summon sends the request only when there is a free
 * inventory slot and enough materials.
 */
using UnityEngine;

public class UI_Summon_Info_Single : UI_Summon_Info
{
	public UISprite	m_spIcon;		// 결과 아이템 아이콘
	public UILabel	m_laExplain;

	public void Show(NGCItemSummon item)
	{
		m_Item = item;

		setDefaultUI();

		DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(m_Item.RewardSetID);
		// Same condition the base uses for the result name, so the icon and the name agree on
		// which case applies.
		if (m_Item.IsOneTime && rewardSet.Items.Count < 2)
		{
			DefineNGCGamePlay.ITEM_TYPE itemType;
			string itemIconName;
			LinkItemIDToDBData.GetIconString(rewardSet.Items[0].ItemID, out itemType, out itemIconName);

			if (null != m_spIcon)
			{
				m_spIcon.atlas = LobbyMgr.root.GetItemIconAtlas(itemType);
				m_spIcon.spriteName = itemIconName;
			}

			if (m_laExplain != null)
			{
				m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.AppointedSummon_Description);		//물음표가 무엇인지도 모르는 힐링 펭귄!!
			}
		}
		else
		{
			//이미지 리소스에 없는 이름의 이름처리
			if(null != m_spIcon)
			{
				// Cleared so the previous summon's icon does not stay on screen.
				m_spIcon.spriteName = string.Empty;
			}

			if (m_Item.IsOneTime)
			{
				if (m_laExplain != null)
				{
					m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RandomSummon_Description);			//정보 보존의 비법, 어디엔가는 꼭 필요하겠죠?!
				}
			}
			else
			{
				if (m_laExplain != null)
				{
					m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.InfiniteSummon_Description);			//이정도는 가지고 있어야 조금 든든하다고 할 수 있어요.
				}
			}
		}
		gameObject.SetActive(true);
	}

	public void BN_Summon()
	{
		// A free inventory slot is checked first so the storage message takes priority over the
		// material message.
		if (NGCCharacterMgr.Instance.ChaInven.EmptySlotCount < 1)
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summon_Impossible_Storage, BSModalDlgMgr.TYPE.OK);
			return;
		}

		if (!isHaveMaterial())
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Summon_Impossible_Material, BSModalDlgMgr.TYPE.OK);
			return;
		}

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebSummonSingle(m_Item), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.SUMMON_SINGLE);
	}
}
