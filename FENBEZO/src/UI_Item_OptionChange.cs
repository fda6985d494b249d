/*
 * Popup for rerolling an equipment item's extra options for gold. Show draws a JINN item as a card
 * and any other item as an icon, fills in the current options and the cost, and stores a callback.
 * BN_OptionChange checks that there is enough gold, then runs that callback to carry out the
 * change.
 */
using UnityEngine;
using SolriRel;

using D = DefineNGCGamePlay;

public class UI_Item_OptionChange : UI_ActionControl_Popup {
	
	/// <summary>
	/// Callback run by BN_OptionChange; Show only replaces it when given one that is not null, so a
	/// null argument keeps the previous callback.
	/// </summary>
	public D.FUNC_DEFAULT m_funcChange;
  public UILabel[] m_laOption;
  
  public UILabel m_laCost;
  public UILabel m_laName;
  
  public UIButton m_bnChange;
  
  public NGCUIIcon m_scIcon;
  
  public Card_Image m_scCard;
  
  public Transform		m_trIconParent;
  
  public UIEffectGenerator m_UIEffectGenerator_Etc;
  public UIEffectGenerator m_UIEffectGenerator_Card;
  
  private int m_nCost;
	
  public void Show(NGCItemEquip item, D.FUNC_DEFAULT funcOptionChange = null) {
    
    // The icon and the card are created once at the same position, and Show switches which one is
    // visible.
    if(m_scIcon == null){
			
			m_scIcon = LobbyMgr.root.Instantiate_Icon(m_trIconParent);

			m_scIcon.transform.localPosition = new Vector3(-268.0f,  8.0f); // 위치.
			m_scIcon.SetDepth(199);
			
		}
		
		if(m_scCard == null){
			
			m_scCard = LobbyMgr.root.Instantiate_Card(m_trIconParent);
			
			m_scCard.transform.localScale = Vector3.one * 0.8f;
			
			m_scCard.transform.localPosition = new Vector3(-268.0f,  8.0f);
			m_scCard.SetDepth(199);
			
		}
		
		 if (item.ItemType == D.ITEM_TYPE.JINN) {
			
			m_UIEffectGenerator_Card.Generator(m_UIEffectGenerator_Card.effectPivot.transform);
			
			m_scCard.gameObject.SetActive(true);
			m_scIcon.gameObject.SetActive(false);
			
			m_scCard.Show(item as NGCItemJinn, false, true);
	  } else {
		
			m_UIEffectGenerator_Etc.Generator(m_UIEffectGenerator_Etc.effectPivot.transform);
			
			m_scCard.gameObject.SetActive(false);
			m_scIcon.gameObject.SetActive(true);
			
		  m_scIcon.init(item);
	  }
		
		//  원하는 함수 대입.
		if (funcOptionChange != null) {
			m_funcChange = funcOptionChange;
		}
    
    m_laName.text = item.Name;
    m_laCost.text = D.ChangeWon(item.GetOptionChangeCost());

    // Stored so BN_OptionChange checks the same price that is shown here.
    m_nCost = item.GetOptionChangeCost();
    
    D.SET_UI_EQUIP_ITEM_ADD_OPTION(item.AddOptions, item.AddOptionValues, m_laOption);
    
    gameObject.SetActive(true);
    
    // Sets the tutorial location directly; Close sets it to Lobby_Inven_Card_Info.
    TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Inven_ChangeOption;
  }
  
	protected override void Close ()
	{
		m_UIEffectGenerator_Etc.Destory();
		m_UIEffectGenerator_Card.Destory();
    gameObject.SetActive(false);
    
    TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Inven_Card_Info;
	}
	
	public void ShowEffect(bool bShow){
		
		m_UIEffectGenerator_Card.SetActive(bShow);
	  m_UIEffectGenerator_Etc.SetActive(bShow);
	  
	}
	
  public void BN_OptionChange() {
		
		Cost cost = new Cost();
		cost.CostType = D.CostType.GOLD;
		cost.NeedCost = m_nCost;
		
		// The effects are hidden before the gold check, so they stay off even when the check fails
		// and the method returns.
		ShowEffect(false);
		
		if( !D.CheckEnoughCostAndShowPopup(cost) )
			return;
		
		
		if (m_funcChange != null)
			m_funcChange.Invoke();
		
  }
  
} // class UI_Item_OptionChange.
