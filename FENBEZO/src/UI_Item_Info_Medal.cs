/*
 * Shows a fame medal item and lets the player choose with a slider how many to use, then sends the
 * use request and shows the fame result. Show fills labels and icons, puts the slider at full and
 * calls Change_Slider, which turns the slider position into a whole count and snaps the slider to
 * it. SetDontChange is the locked state used when there is nothing to use. BN_Use sends
 * m_nChangeCount. Show and Close push and pop one tutorial location, and ShowResult and
 * BN_ResultOk push and pop another.
 */
using UnityEngine;
using SolriRel;
using D = DefineNGCGamePlay;
public class UI_Item_Info_Medal : UI_ActionControl_Popup {
	public  Transform m_trIconParent;
	
	public  NGCUIIcon m_scItemMain;
	public  NGCUIIcon m_scItemSub;
	
	/// <summary>
	/// Medal being shown; BN_Use sends it, and BN_ResultOk looks up its ItemUID to see whether any
	/// copies are left.
	/// </summary>
	NGCItemFamMedal m_Item;
	
	public  UISprite  	m_spTargetCharacter; // 데이타로 읽어온다.
	public  UILabel[] m_laChangeCount; // 체인지 할 수 있는 카운트.
	public  UILabel 	m_laItemNameMain; /* 아이템 이름 */
	public  UILabel 	m_laItemName; /* 아이템 이름 */
	public  UILabel 	m_laTargetCharacterName; // 캐릭터 이름 타겟
	public  UILabel 	m_laMinCount; // 최소사용값
	public  UILabel 	m_laMaxCount; // 사용값
	public  UIButton  	m_bnUse;
	public  UISlider  m_sliderChange;
	
	public  GameObject m_objChange;
	public  UILabel   m_laFame;
	
	
	public  GameObject 	m_objResult;
	public  UILabel 		m_laResult_Explain;
	public  UILabel 		m_laResult_Fame;
	public  UISprite 	m_spResult_Cha;
	
	/// <summary>
	/// Upper end of the slider range, taken from the item's TakeCount.
	/// </summary>
	int 	m_nMaxCount;
	int 	m_nChangeCount;
	float 	m_fPervSliderValue; // 슬라이더가 슬라이딩 하기 전의 값.
	
	/// <summary>
	/// Locked state: hides the change area, zeroes both counts and the slider, disables Use, and
	/// hides the thumb and disables the slider so no count can be picked.
	/// </summary>
	void SetDontChange() {
		
		m_objChange.SetActive(false);
		
		m_nChangeCount 			= 0;
		m_laMinCount.text 		= "0";
		
		m_nMaxCount 				= 0;
		m_laMaxCount.text 		= "0";
		
		m_bnUse.isEnabled 	= false;
		
		m_fPervSliderValue 		= 0.0f;
		m_sliderChange.value 	= 0.0f;
		
		m_sliderChange.thumb.gameObject.SetActive(false);
		m_sliderChange.enabled = false;
		
	}
	public void Show(NGCItemFamMedal item) {
		
		m_objResult.SetActive(false);
		
		// Both icons are created once, before the null check on the item, and reused by later Show
		// calls.
		if(m_scItemMain == null){
			m_scItemMain = LobbyMgr.root.Instantiate_Icon(m_trIconParent);	
			m_scItemMain.transform.localPosition = new Vector3(-305.0f,141.0f);
			m_scItemMain.SetDepth(100);
		}
		if(m_scItemSub == null){
			m_scItemSub = LobbyMgr.root.Instantiate_Icon(m_trIconParent);	
			m_scItemSub.transform.localPosition = new Vector3(-192.0f,-21.0f);
			m_scItemSub.transform.localScale = Vector3.one * 0.79f;
			m_scItemSub.SetDepth(100);
		}
		
		m_Item = item;
		
		if(item == null){
			gameObject.SetActive(false);
			return;
		}
		
		m_laItemNameMain.text 				= m_Item.Name;
		m_laItemName.text =	m_Item.Name;
		
		m_laTargetCharacterName.text 	= NGCCharacterMgr.Instance.ChaInfo.Name;
		
		m_laFame.text						= NGCCharacterMgr.Instance.ChaInfo.Fame.ToString();
		
		m_scItemMain.init(m_Item);
		
		m_scItemSub.init(m_Item);
		
		m_laChangeCount[0].text	= "x1";
		m_laChangeCount[1].text	= "+" + m_Item.UseUpFame;
		
		// 최소 변경 가능치
		m_nChangeCount 						= 0;
		m_laMinCount.text					= "0";
		
		// 최대 변경 가능치
		m_nMaxCount 							= m_Item.TakeCount;
		m_nChangeCount 						= m_nMaxCount;
		
		m_objChange.SetActive(true);
		this.gameObject.SetActive(true);
		
		// 예외 처리.
		if(m_nChangeCount < 0 || m_nMaxCount < 0){
			
			SetDontChange();
			return;
			
		} else {			
			
			m_bnUse.isEnabled = true;
			
			m_fPervSliderValue 	= (m_nChangeCount == 0) ? 0.0f : ((float)m_nChangeCount / (float)m_nMaxCount);
			
			// Starting at full makes Change_Slider pick the whole TakeCount, for example 5 of 5.
			m_sliderChange.value 				= 1.0f;
			m_sliderChange.ForceMoveThumByValue(m_sliderChange.value);
			
			// 타겟의 아이콘.-
			
			m_spTargetCharacter.spriteName = D.GET_CLASS_ICON_NAME(NGCCharacterMgr.Instance.ChaInfo.Class);
			m_spResult_Cha.spriteName = m_spTargetCharacter.spriteName;
			
			// 강제로 슬라이더 정리.-
			
			Change_Slider();
		}
		
		// Tutorial.
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven_Medal);
	}
	
	public void Change_Slider() {
		
		if(m_nMaxCount <= 0){

			SetDontChange();
			return;
		}
		
		if(!m_objChange.activeInHierarchy){
			
			m_objChange.SetActive(true);	
			
		} 
		
		m_sliderChange.thumb.gameObject.SetActive(true);
		m_sliderChange.enabled = true;
		
		
		// Example: TakeCount 5 and slider 0.63 give 3.15, which rounds to 3; the slider is then
		// set back to 3/5 = 0.6, so it only rests on whole steps.
		float fValue = m_sliderChange.value * m_nMaxCount;
		
		m_nChangeCount = Mathf.FloorToInt(Mathf.Round(fValue));
		
		m_fPervSliderValue 		= (float)m_nChangeCount / (float)m_nMaxCount;
			
		
		// The max label shows the count currently chosen.
		m_laMaxCount.text 		= m_nChangeCount.ToString();
		
		m_sliderChange.value 	= m_fPervSliderValue;
		
		// Use stays disabled while the chosen count is 0.
		m_bnUse.isEnabled 		= (m_nChangeCount != 0) ? true : false;
		
	}
	protected override void Close ()
	{
		gameObject.SetActive(false);
		TutorialMgr.Instance.PopLocation();
	}
	
	#region Button
	
	public void BN_Use() {
		
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemMedalUse(m_Item, m_nChangeCount), D.WCFWEB_PROTOCOL_ID.ITEM_FAMMEDAL_USE);
		
	}
	
	public void BN_Sell() {
		
		LobbyMgr.root.Inventory.BN_Sell();
		
	}
	
	#endregion
	
	public void ShowResult(NGCItemFamMedal itemResult, int nUpFame) {
		
		// 텍스트 변경.
		
		// 설명.
		m_laResult_Explain.text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Character_Fame_Up,new object[] {nUpFame.ToString() } );
		
		// 명성.
		m_laResult_Fame.text = NGCCharacterMgr.Instance.ChaInfo.Fame.ToString();
		
		
		// 게임 오브젝트 활성화.
		m_objResult.SetActive(true);
		
		
		// Turorial.
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven_Medal_Result);
		
	}
	
	public void BN_ResultOk() {
		
		// If copies of the medal are still in the inventory, only the result panel is hidden so
		// more can be used; otherwise the popup closes.
		if(NGCCharacterMgr.Instance.ChaInven.IsExist_Idx(m_Item.ItemUID))
			m_objResult.SetActive(false);
		else
			BN_Close();
		
		// Pops the location pushed by ShowResult.
		TutorialMgr.Instance.PopLocation();
		
	}
} // class UI_Item_Info_Medal.
