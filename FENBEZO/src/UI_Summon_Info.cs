/*
 * Shared base for the summon detail popups. A subclass Show stores the summon in m_Item and then
 * calls setDefaultUI, which fills the name, sell button, material rows (through setMaterial),
 * expiry text, cost, question-mark icon, result name, class and fame requirement. isHaveMaterial
 * is the inventory check that the subclasses run before sending a summon request. Update redraws
 * the countdown every frame while an item is set, and OnDisable clears the item so the countdown
 * stops. BN_Sell opens the sell UI, or a refusal dialog for non-private summons that are not
 * sellable.
 */
using UnityEngine;

public class UI_Summon_Info : MonoBehaviour
{
	public UILabel[]	m_laMatHaveText;
	public UILabel[]	m_laMatHaveCount;				//아이템이 필요한 갯수

	public UI_ItemInfo	m_uiSummonItemInfo;				//소환 고급 평가 문양

	public UI_ItemInfo[] m_uiStuffItemInfo;				//필요한 재료 품목 수

	public UILabel		m_laExpireTime;

	public UILabel		m_laRequiredGold;

	public UILabel		m_laResultItemName;

	public GameObject	m_objJob;
	public UILabel		m_laJob;						//!< 직업

	public UILabel		m_laFame;						//!< 무훈

	public GameObject	m_objNoMaterialNotice;
	public GameObject	m_objMaterials;

	public UIButton		m_bnSell;

	public UILabel		m_laItemName;

	/// <summary>
	/// Set by a subclass Show before setDefaultUI runs. Every method except Update reads it without
	/// a null check, so the methods assume Show has already assigned it.
	/// </summary>
	protected NGCItemSummon	m_Item;

	public NGCItemSummon Item
	{
		get { return m_Item; }
	}

	/// <summary>
	/// Subclasses forward to this from their own OnDisable. Clearing the item is what stops Update
	/// from writing the countdown while the popup is hidden.
	/// </summary>
	protected void OnDisable()
	{
		m_Item = null;
	}

	/// <summary>
	/// Walks the paired ResList/ResCntList arrays and skips slots whose ID or count is 0. It
	/// returns false on the first missing or short material, for example a need of 3 against a
	/// TakeCount of 2. An item with no real requirements returns true.
	/// </summary>
	protected bool isHaveMaterial()
	{
		for (int i = 0; i < m_Item.ResList.Length; ++i)
		{
			if (m_Item.ResList[i] == 0)
			{
				continue;
			}

			if (m_Item.ResCntList[i] == 0)
			{
				continue;
			}

			NGCItemStuff Item = NGCCharacterMgr.Instance.ChaInven.FindItem_ID(m_Item.ResList[i]) as NGCItemStuff;
			if (null == Item)
			{
				return false;
			}

			if (Item.TakeCount < m_Item.ResCntList[i])
			{
				return false;
			}
		}

		return true;
	}

	void Update()
	{
		if (m_Item != null)
		{
			// Private summons are skipped because setDefaultUI writes fixed localized text into
			// the same label.
			if (m_Item.SUMMON_TYPE != DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE)
			{
				// Remaining time is the expiry minus the app's base time, so it goes negative once
				// expired and TO_TIME formats whatever comes out.
				System.TimeSpan time = m_Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime;
				if (m_laExpireTime != null)
				{
					m_laExpireTime.text = DefineNGCGamePlay.TO_TIME(time);
				}
			}
		}
	}

	/// <summary>
	/// One pass per ResList entry. Each pass colours the "have" label and count for summon types
	/// that consume materials, blanks them for other types, and always draws the required-item
	/// icon. bHaveMaterialCnt ends true if any slot needs a positive count, so it picks between the
	/// materials panel and the no-material notice; it does not mean the player owns them.
	/// </summary>
	private void setMaterial()
	{
		bool bHaveMaterialCnt = false;

		//필요한 재료들 현황
		for (int nCnt = 0; nCnt < m_Item.ResList.Length; ++nCnt)
		{
			bool bExist = true;

			//인벤 내에 있는 재료 갯수
			NGCItemStuff Item = NGCCharacterMgr.Instance.ChaInven.FindItem_ID(m_Item.ResList[nCnt]) as NGCItemStuff;
			if (null == Item)
			{
				bExist = false;
				// A placeholder built from the ID alone keeps Item non-null, so the count text
				// below can still read TakeCount.
				Item = NGCItem.CreateStuff(new NGCWCFWebItemEtcVo { ID = m_Item.ResList[nCnt] });
			}
			
			//필요한 재료 갯수와 인벤 재료 갯수와 비교
			bool bHaveMaterial = true;
			if (bExist)
			{
				if (Item.TakeCount < m_Item.ResCntList[nCnt])
				{
					bHaveMaterial = false;
				}
			}
			else
			{
				bHaveMaterial = false;
			}

			//필요한 재료 갯수가 0이면 표시하지 않게 된다.
			if (m_Item.ResCntList[nCnt] > 0)
			{
				bHaveMaterialCnt = true;
			}

			// Cooperation summons show owned counts only when the summon's UID is not found in
			// ChaInven. Private and friend summons show them regardless.
			bool bExistSummon = NGCCharacterMgr.Instance.ChaInven.IsExist_Idx(m_Item.ItemUID);

			//재료만 필요한 소환인 경우
			if (m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE
				|| m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.FRIEND
				|| !bExistSummon && m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.COOPERTAION)
			{
				//"필요 재료 :"
				if (m_laMatHaveText.Length > nCnt)
				{
					m_laMatHaveText[nCnt].color = bHaveMaterial ? new Color(0.0f, 1.0f, 0.0f) : new Color(1.0f, 0.0f, 0.0f);
				}

				//"(갯수)"
				if (m_laMatHaveCount.Length > nCnt)
				{
					// NGUI colour tag, green when enough and red otherwise, followed by the owned
					// count, for example "[FF0000](2)".
					m_laMatHaveCount[nCnt].text = bHaveMaterial ? "[00FF00]" : "[FF0000]";
					m_laMatHaveCount[nCnt].text += string.Format("({0})", Item.TakeCount);
				}
			}
			else
			{
				//"필요 재료 :"
				if (m_laMatHaveText.Length > nCnt)
				{
					m_laMatHaveText[nCnt].text = string.Empty;
				}

				//"(갯수)"
				if (m_laMatHaveCount.Length > nCnt)
				{
					m_laMatHaveCount[nCnt].text = string.Empty;
				}
			}

			//재료 이미지
			if (m_uiStuffItemInfo.Length > nCnt)
			{
				// A fresh stuff item is built from the ID and the required Amount, so the icon
				// reflects the requirement and not the inventory stack.
				NGCWCFWebItemEtcVo ItemETC = new NGCWCFWebItemEtcVo();
				ItemETC.ID = m_Item.ResList[nCnt];
				ItemETC.Amount = m_Item.ResCntList[nCnt];
				NGCItemStuff ItemStuff = NGCItem.CreateStuff(ItemETC);

				// UI_ Setting
				m_uiStuffItemInfo[nCnt].SetItemData(LobbyMgr.root.preUIICon, ItemStuff, ItemStuff.TakeCount, null);
			}
		}

		//재료가 하나라도 없는 겨우 표시하지 않는다.
		if (null != m_objMaterials)
		{
			// The materials panel and the no-material notice are set to opposite states.
			m_objMaterials.SetActive(bHaveMaterialCnt);
		}

		//재료가 하나라도 없는 겨우 메세지 표현.
		if (null != m_objNoMaterialNotice)
		{
			m_objNoMaterialNotice.SetActive(!bHaveMaterialCnt);
		}
	}

	/// <summary>
	/// Called by each subclass Show only after m_Item is assigned. setMaterial runs before the
	/// type-specific text so its labels are ready when this method continues.
	/// </summary>
	protected void setDefaultUI()
	{
		//이름
		m_laItemName.text = m_Item.Name;

		if (m_bnSell != null)
		{
			m_bnSell.isEnabled = (m_Item.Status == NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_NORMAL) ? true : false;
		}

		setMaterial();

		if (m_Item.SUMMON_TYPE == DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE)
		{
			// The tutorial location is set for private summons; Trust's Show later overwrites it
			// with its own location.
			TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Summon_Single_Popup;
			if (m_Item.IsOneTime)
			{
				if (m_laExpireTime != null)
				{
					m_laExpireTime.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Summon_Name);				//일회성 소환임
				}
			}
			else
			{
				if (m_laExpireTime != null)
				{
					m_laExpireTime.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.InfiniteSummon_Name);				//재료 갯수가 부족합니다.'
				}
			}
		}
		
		//필요 금액
		if (m_laRequiredGold != null)
		{
			DefineNGCGamePlay.ShowWealth(m_laRequiredGold, m_Item.SummonCost);
		}

		if (m_uiSummonItemInfo != null)
		{
			m_uiSummonItemInfo.SetQuestionMark(LobbyMgr.root.preUIICon, m_Item.StarGrade, m_Item.ClassType);
		}

		//결과물품
		DBRewardSet rewardSet = NGCDataMgr.Instance.DBNRewardSetDic.Get(m_Item.RewardSetID);
		// A one-time summon whose reward set holds a single entry shows that exact item's name;
		// anything else gets a generic localized label. Items[0] is read here, so the set must
		// exist and be non-empty.
		if (m_Item.IsOneTime && rewardSet.Items.Count < 2)
		{
			if (m_laResultItemName != null)
			{
				m_laResultItemName.text = LinkItemIDToDBData.GetItemName(rewardSet.Items[0].ItemID);
			}

			DefineNGCGamePlay.ITEM_TYPE itemType;
			string itemIconName;
			LinkItemIDToDBData.GetIconString(rewardSet.Items[0].ItemID, out itemType, out itemIconName);
		}
		else
		{
			if (m_laResultItemName != null)
			{
				m_laResultItemName.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Summons_AssignType);				//????
			}
		}

		if (m_laJob != null)
		{
			// The row stays hidden unless ClassType is 1, 2 or 3. The label starts with the gold
			// code when the class matches the player's and the red code otherwise, and the class
			// name is appended after it.
			m_objJob.SetActive(false);
			if (m_Item.ClassType == (int)NGCCharacterMgr.Instance.ChaInfo.Class)
			{
				m_laJob.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Gold);
			}
			else
			{
				m_laJob.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Red);
			}
			switch (m_Item.ClassType)
			{
				case 1:
					m_laJob.text += SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.SowrdMaster_Name);
                    m_objJob.SetActive(true);
					break;

				case 2:
					m_laJob.text += SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.ChainMaster_Name);
                    m_objJob.SetActive(true);
					break;

				case 3:
					m_laJob.text += SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.WandMaster_Name);
                    m_objJob.SetActive(true);
					break;
			}

			// Only weapon and armor rewards carry a fame requirement, read from an item built out
			// of the first reward ID; other reward types keep 0.
			int nEquipmentFame = 0;
			if (m_Item.RewardItemType == DefineNGCGamePlay.ITEM_TYPE.WEAPON)
			{
				NGCWCFWebAPIUserWeaponVo WeaponVo = new NGCWCFWebAPIUserWeaponVo();
				WeaponVo.ID = rewardSet.Items[0].ItemID;

				NGCItemWeapon Weapon = NGCItem.CreateWeapon(WeaponVo);

				nEquipmentFame = Weapon.Equip_Fam;
			}
			else if (m_Item.RewardItemType == DefineNGCGamePlay.ITEM_TYPE.ARMOR)
			{
				NGCWCFWebAPIUserArmorVo ArmorVo = new NGCWCFWebAPIUserArmorVo();
				ArmorVo.ID = rewardSet.Items[0].ItemID;

				NGCItemArmor ArmorItem = NGCItem.CreateArmor(ArmorVo);

				nEquipmentFame = ArmorItem.Equip_Fam;
			}

			string FameString;
			// Gold when the player's fame meets the requirement, red otherwise. For example, a
			// requirement of 500 against fame 300 gives the red code followed by "500".
			if (nEquipmentFame <= NGCCharacterMgr.Instance.ChaInfo.Fame)
				FameString = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Gold) + nEquipmentFame;
			else
				FameString = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.RgbCode_Red) + nEquipmentFame;
			m_laFame.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Inventory_Normal_Wear_LimitedFame, FameString);                //무훈 : 코드 : 값
		}
	}

	public void BN_Close()
	{
		gameObject.SetActive(false);
	}

	public void BN_Sell()
	{
		// Non-private summons are refused unless their status is normal and more than zero seconds
		// remain. Private summons always go straight to the sell UI.
		if (m_Item.SUMMON_TYPE != DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE)
		{
			if ((m_Item.Status != NGCChaInventorySummon.SUMMON_PROCESS_STATUS.SUMMON_PROCESS_STATUS_NORMAL) ||
			(m_Item.ExpireTime - ComNGCApp.root.BaseTime.DateTime).TotalSeconds <= 0)
			{
				BSModalDlgMgr.root.ShowDlg(
				SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Summons_Popup_NoAbleSell), BSModalDlgMgr.TYPE.OK);
				return;
			}
		}

		LobbyMgr.root.UI_Sell.Show(m_Item);
	}

}
