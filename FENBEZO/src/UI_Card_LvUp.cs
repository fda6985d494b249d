/*
 * Runs the card level-up popup. Show takes the target jinn, lists every other jinn in the
 * inventory as material, sorts that list with the last chosen comparer and lays it out four per
 * row in an infinite scroll view. Each slot tap goes through BN_Item, which may undo the check,
 * and then UpdateSelectJinn, which sums the checked materials' exp and gold cost and builds a
 * preview jinn for the card and labels. BN_LvUp asks for confirmation on higher-star materials
 * before Start_LvUp checks gold and sends the request. The inventory's check flags are shared
 * state and are cleared on Show and Close.
 */
using System.Collections.Generic;
using UnityEngine;

using SolriRel;

public class UI_Card_LvUp : UI_ActionControl_Popup
{
	public Card_Image m_scCardMain;
	
	public UIButton m_bnLvUp;
	public UILabel m_laNeedGold;                                
	public UILabel m_laExpectLv;
	public UILabel m_laExpectExp;
	public UILabel m_laSelectCount; 
	
	public UISprite m_spExpectExp;
	public UISprite m_spMaxExp;
	
	public GameObject m_objEmpty;
	public GameObject m_objEffectSelect;
	public GameObject m_objEffectUnSelect;
	
	public UILabel m_laSelectSort;
	public GameObject m_objBnSortBG;
	public TweenPosition[] m_twBnSort;
	
	public Transform trIconParent;
	
	public  UIEffectGenerator		m_UIEffectGenerator;
	
	public UI_InfiniteScrollView m_scrollView;
	
	private NGCItemJinn m_Item;
	private NGCItemJinn m_ExpectJinn;
	/// <summary>
	/// Kept across Show calls so the list reopens in the last chosen order; Show sets it to star
	/// order while it is null.
	/// </summary>
	private IComparer<NGCItem> m_cLastSort = null;
	
	private int m_nNeedGold;
	
	private bool m_bIsInit = false;
	private List<UI_Inven_Slot> m_listSlot = new List<UI_Inven_Slot>();
	
	private List<NGCItem> m_itemList = new List<NGCItem>();
	
	void OnEnable()
	{
		m_scrollView.gameObject.SetActive(true);	
	}
	
	void OnDisable()
	{
		if(m_scrollView != null)
			m_scrollView.gameObject.SetActive(false);	
	}
	
	/// <summary>
	/// Called by the scroll view for each row. The line draws its slice of m_itemList by row index
	/// and routes slot taps to BN_Item.
	/// </summary>
	public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
	{
		UI_Inven_Line line = item.GetComponent<UI_Inven_Line>();
		line.Show(item.Index, m_itemList, BN_Item);
	}
	
	/// <summary>
	/// Runs only once. It creates the main card if none is assigned and puts every slot under the
	/// scroll view, inactive ones included, into check mode.
	/// </summary>
	private void init()
	{
		if(m_bIsInit)
			return;
		
		if(m_scCardMain == null)
        {
			m_scCardMain = LobbyMgr.root.Instantiate_Card(trIconParent);
			m_scCardMain.transform.localPosition = new Vector3(-269f, 42f);
			m_scCardMain.transform.localScale = new Vector3(0.77f, 0.77f);
			m_scCardMain.SetDepth(400);
        }
		
		UI_Inven_Slot[] slots = m_scrollView.gameObject.GetComponentsInChildren<UI_Inven_Slot>(true);
		for(int i = 0; i < slots.Length; i++)
		{
			m_listSlot.Add(slots[i]);
			slots[i].ShowCheckMode();	
		}
		
		m_bIsInit = true;
	}
	
	public void Show(NGCItemJinn selectJinn)
	{
		m_Item = selectJinn;
		m_ExpectJinn = null;
		m_objEffectSelect.SetActive(false);
		m_objEffectUnSelect.SetActive(false);
		
		if(m_cLastSort == null)
			m_cLastSort = new NGCCompare_CardLvUp_Star();
		
		// A jinn already at or above its max level never opens the panel: the dialog gets BN_Close
		// as its handler, and init and the list are skipped.
		if(selectJinn.Level >= selectJinn.Max_up_level)
		{
			BSModalDlgMgr.root.ShowDlg
			(
				(int)DefineBuiltInTextID.MaxhpEnchant_Jinn, 
				BSModalDlgMgr.TYPE.OK, 
				BN_Close
			);
			return;
		}
		
		// Clears check flags left from an earlier session before the material list is rebuilt.
		NGCCharacterMgr.Instance.ChaInven.OffCheckAllItems();
		init();
		
		m_scCardMain.Show(selectJinn, false);
		
		NGCItemJinn temp = null;
		NGCItem[] items = NGCCharacterMgr.Instance.ChaInven.GetItems(DefineNGCGamePlay.ITEM_TYPE.JINN);
		m_itemList.Clear();
		if(items != null)
		{
			for(int i = 0; i < items.Length; i++)
			{
				temp = items[i] as NGCItemJinn;
				if(temp == null)
					continue;
				
				// The target is matched by ItemUID and left out of its own material list.
				if(temp.ItemUID != selectJinn.ItemUID)
					m_itemList.Add(temp);
			}
		}
		
		m_itemList.Sort(m_cLastSort);
		
		m_objEmpty.SetActive(m_itemList.Count < 1);
		
		gameObject.SetActive(true);
		
		//		이펙트 설정
		m_UIEffectGenerator.Generator(m_UIEffectGenerator.effectPivot.transform);

		// The flags were just cleared, so the preview starts at the current level and zero gold.
		UpdateSelectJinn();
		
		// Rows of four, rounded up: 9 materials give 9/4 = 2, plus 1 for the remainder, so 3 rows.
		int list_count = m_itemList.Count / 4;
		if(m_itemList.Count % 4 > 0)
		{
			++list_count;
		}
		
		m_scrollView.Init(list_count, ChangeScrollViewItem);
	}
	
	public void ShowEffect(bool bShow)
	{
		m_UIEffectGenerator.SetActive(bShow);
	}
	
	protected override void Close()
	{
		NGCCharacterMgr.Instance.ChaInven.OffCheckAllItems();
		m_UIEffectGenerator.Destory();
		gameObject.SetActive(false);
	}
	
	//우측 상단 정렬 방식
	public void BN_SortShow()
	{
		if(m_objBnSortBG.activeInHierarchy)
		{
			BN_SortBG();
			return;
		}
		
		for(int i = 0; i < m_twBnSort.Length; i++)
		{
			m_twBnSort[i].gameObject.SetActive(true);
			m_twBnSort[i].Play(true);
		}
		m_objBnSortBG.SetActive(true);
	}
	
	public void BN_Sort(GameObject obj)
	{
		// Sort buttons are told apart by GameObject name: "0" picks star order, and any other name
		// picks exp order.
		if(obj.name == "0")
			m_cLastSort = new NGCCompare_CardLvUp_Star();
		else
			m_cLastSort = new NGCCompare_CardLvUp_Exp();
		
		UILabel label = obj.GetComponentInChildren<UILabel>();
		if(label != null)
			m_laSelectSort.text = label.text;
		BN_SortBG();
		
		// Check flags live on the items themselves, so re-sorting keeps the current selection.
		m_itemList.Sort(m_cLastSort);
		
		int list_count = m_itemList.Count / 4;
		if(m_itemList.Count % 4 > 0)
		{
			++list_count;
		}
		
		m_scrollView.Init(list_count, ChangeScrollViewItem);
	}
	
	public void BN_SortBG()
	{
		for(int i = 0; i < m_twBnSort.Length; i++)
		{
			m_twBnSort[i].Play(false);
		}
		m_objBnSortBG.SetActive(false);
	}
	
	/// <summary>
	/// Recomputes everything from the check flags: the total exp and gold of checked materials,
	/// then a preview jinn at the target's exp plus the rounded sum.
	/// </summary>
	private void UpdateSelectJinn()
	{
		float nAddExpSum = 0;
		
		m_nNeedGold = 0;
		
		for(int i = 0; i < m_itemList.Count; i++)
		{
			if(m_itemList[i].IsCheck)
			{
				nAddExpSum += ((NGCItemJinn)m_itemList[i]).AddExp ;
				m_nNeedGold += ((NGCItemJinn)m_itemList[i]).AddExpCost;
			}
		}
	
		m_bnLvUp.isEnabled = nAddExpSum > 0;
		
		//Expect Jinn Init
		NGCWCFWebAPIUserJinnVo vo = new NGCWCFWebAPIUserJinnVo();
		vo.ID = m_Item.ID;		
		vo.Exp = m_Item.Exp + (int)MyMath.Rounding(nAddExpSum,0);

		
		//최대 자리수와 합쳐지는 경험치중에 조건에 맞는 동일한 B테이블셋을 찾아서 Joinn의 가장 최고 레벨을 가져옴.
		DBJinnLevelSet chkJinnLevelSet = new DBJinnLevelSet(m_Item.StarGrade ,m_Item.Grade, m_Item.Max_up_level);
		
		// Looks up the level-set entry matching star grade, grade and max level. Reaching its
		// MinExp caps the preview at max level; otherwise the level comes from star grade, grade
		// and the summed exp.
		DBJinnLevelSet FintJinnLevelSet = NGCDataMgr.Instance.DBNJinnLevelSetListB.Get(chkJinnLevelSet,new DBJinnLevelSetComparer());
		
		if(FintJinnLevelSet.MinExp<=vo.Exp)
				{
					//찾은  B테이블 MinExp보다 크거나 같으면 
					vo.Level = m_Item.Max_up_level;			
				}
		else
				{
					//찾은 A테이블 MinExp과 B 테이블 MinExp사이값이라면 
					vo.Level = DefineNGCGamePlay.FIND_JINN_LV(m_Item.StarGrade , m_Item.Grade , System.Convert.ToInt32(vo.Exp ));	
				}
		
		
		m_ExpectJinn = NGCItem.CreateJinn(vo);
		m_scCardMain.Show(m_ExpectJinn, false);
		
		m_laNeedGold.text = DefineNGCGamePlay.ChangeWon(m_nNeedGold);
		m_laExpectLv.text = m_ExpectJinn.Level.ToString();
		
		// At max level the gauge is filled and the percent hidden. Otherwise, for example,
		// ExpPercent 0.5 shows "50.00%" and a half-filled gauge.
		if(m_ExpectJinn.Level >= m_ExpectJinn.Max_up_level)
		{
			m_laExpectExp.enabled = false;
			m_spExpectExp.fillAmount = 1f;
			
			if(m_spMaxExp != null)
				m_spMaxExp.gameObject.SetActive(true);
		}
		else
		{
			m_laExpectExp.text = string.Format("{0:F2}%", m_ExpectJinn.ExpPercent * 100);
			m_laExpectExp.enabled = true;
			m_spExpectExp.fillAmount = m_ExpectJinn.ExpPercent;
			if(m_spMaxExp != null)
				m_spMaxExp.gameObject.SetActive(false);
		}
		
		// Shows the checked count against a fixed limit of 10.
		m_laSelectCount.text = string.Format("{0}/{1}", SelectCount(), 10);
	}
	
	public int SelectCount()
	{
		int count = 0;
		for(int i = 0; i < m_itemList.Count; i++)
		{
			if(m_itemList[i].IsCheck)
				count++;
		}
		return count;
	}
	
	public void BN_Item(UI_Inven_Slot slot)
	{
		m_objEffectUnSelect.SetActive(false);
		m_objEffectSelect.SetActive(false);
		
		// count and m_ExpectJinn still reflect the state before the UpdateSelectJinn call below.
		// The tap is undone if the preview had already reached max level, or if this slot is
		// checked and more than 10 items are checked.
		int count = SelectCount();
		
		if(m_ExpectJinn.Max_up_level <= m_ExpectJinn.Level || (slot.IsCheck() && count > 10))
		{
			if(slot.IsCheck() == false)
				m_objEffectUnSelect.SetActive(true);
			slot.UnCheck();
		}
		else
		{
			m_objEffectSelect.SetActive(true);
		}
		
		UpdateSelectJinn();
	}

	public void CoroutinePlayMovieReinforce_Compose()
	{
		Handheld.PlayFullScreenMovie("card_resouceA.mp4", Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
	}
	
	private void Start_LvUp()
	{
		// Returns early when the gold check for the summed cost fails.
		if(DefineNGCGamePlay.CheckEnoughCostAndShowPopup( new Cost() {CostType = DefineNGCGamePlay.CostType.GOLD , NeedCost = m_nNeedGold}) == false)
			return;
		
		List<NGCItemJinn> selectJinns = new List<NGCItemJinn>();
	
		for(int i = 0; i < m_itemList.Count; i++)
		{
			if(m_itemList[i].IsCheck)
				selectJinns.Add((NGCItemJinn)m_itemList[i]);
		}
		
		// With nothing checked, no request is sent.
		if(selectJinns.Count < 1)
			return;
		
		// Hides the popup effect, then sends the target and the checked materials as one level-up
		// request.
		ShowEffect(false);
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebItemCardLvUp(m_Item, selectJinns.ToArray()), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ITEM_JINN_LV_UP);
	}
	
	private void BN_LvUp()
	{
		// A jinn at max level gets only the info dialog.
		if(m_Item.Level == m_Item.Max_up_level)
		{
			BSModalDlgMgr.root.ShowDlg
			(
				(int)DefineBuiltInTextID.MaxhpEnchant_Jinn, 
				BSModalDlgMgr.TYPE.OK
			);
			return;
		}
	
		
		List<NGCItemJinn> selectJinns = new List<NGCItemJinn>();
		
		for(int i = 0; i < m_itemList.Count; i++)
		{
			// A single checked material with a higher star grade than the target is enough to ask
			// first; the dialog is given Start_LvUp as its handler.
			if(m_itemList[i].IsCheck == true && m_itemList[i].StarGrade > m_Item.StarGrade )
			{					
					string strMessage = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Enchant_Jinn_Exist_UpperStarGrade);
					BSModalDlgMgr.root.ShowDlg(strMessage, BSModalDlgMgr.TYPE.OKCANCEL, Start_LvUp);
					return;
			}	
		}
		
		Start_LvUp();
		
	}
}
