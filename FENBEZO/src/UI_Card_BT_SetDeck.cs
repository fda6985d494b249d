/*
 * Runs the card-battle deck-setup screen. It lists the player's jinn that meet the PvP star-grade
 * minimum in a grid, marks the ones in the selected deck with their slot number, and lets the
 * player insert, move or remove jinn in the three-slot deck. Each edit builds a new three-item
 * array, passes it to NGCCardBTMgr.SetDeck, and then calls SetUI to redraw the enemy attributes,
 * the deck comparisons, the jinn list and the selected-deck marker. m_bChange tracks unsaved
 * edits, and Save_Deck sends them to the server only while it is set. Moving a jinn takes two
 * steps: Show_SelectArrows stores the jinn and enters arrow mode, then BN_SelectArrow applies the
 * tapped slot or Update leaves the mode.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SolriRel;

public class UI_Card_BT_SetDeck : MonoBehaviour
{
	/// <summary>
	/// Used in ResetPosScViewDeck, where the deck scroll view's reset Y is Default + (deck - 1) *
	/// Relative: deck 1 gives -0.24, deck 2 gives 0.1428 and deck 3 gives 0.5256.
	/// </summary>
	private static float ScrollView_Deck_Relative_Y = 0.38280f;
	private static float ScrollView_Deck_Default_Y = -0.24f;
	/// <summary>
	/// Spacing in local units between grid cells, used for both the column step and the row step in
	/// addHaveDeck.
	/// </summary>
	private static float ICON_GAP = 123f;

	/// <summary>
	/// Pool of slot views cloned from preItem. addHaveDeck only grows it, and ShowHaveJinn hides
	/// the entries it does not need.
	/// </summary>
	public List<UI_Card_BT_CardSlot> m_listHaveDeck = new List<UI_Card_BT_CardSlot>();
	/// <summary>
	/// Last filter passed to ShowHaveJinn. SetUI applies it again so that redraws keep the current
	/// tab.
	/// </summary>
	private NGCChaInventory.Filter m_eFilter = NGCChaInventory.Filter.JINN;
	/// <summary>
	/// Jinn waiting to be placed during arrow mode. Show_SelectArrows sets it, BN_SelectArrow reads
	/// it, and Close_SelectArrow clears it.
	/// </summary>
	private NGCItemJinn m_jinnSelectItem;
	public UI_Card_BT_CardSlot preItem;

	public GameObject[] m_objSelectArrows;
	/// <summary>
	/// Filled by RefSelectedSlots from the current deck view just before use. It is indexed 0 to 2,
	/// matching deck slots 1 to 3.
	/// </summary>
	private UI_Card_BT_CardSlot[] m_scSelDeck = null;

	public GameObject[] m_objSelArrow;
	public UI_Card_BT_CardDeck[] scCardDeck = null;
	public UIToggle[] m_toggleSelDeck = null;
	public GameObject[] m_objEnemyEmpty = null;
	public UISprite[] m_spEnemyAttribute = null;
	public GameObject m_objEnemyEtc = null;
	public UIScrollView m_scView_list = null;
	public UIScrollView m_scView_deck = null;
	public UISprite m_spCheckDefenceDeck = null;

	/// <summary>
	/// 1-based deck number, so every lookup into scCardDeck or m_toggleSelDeck subtracts one.
	/// </summary>
	private int defaultSelDeck;	// 이전에 선택되어 있던 덱

	/// <summary>
	/// Replaced with a new instance each time arrow mode starts, so each arrow session begins with
	/// a fresh close check.
	/// </summary>
	private IUIProcess closeProcess = new UICloseProcWholeScreenTouch();
	/// <summary>
	/// True while a jinn is waiting for a target slot. Update does nothing otherwise.
	/// </summary>
	private bool isSelArrowProc = false;

	/// <summary>
	/// Set by every deck edit and cleared only by Save_Deck.
	/// </summary>
	private bool m_bChange;

	void Update()
	{
		// Arrow mode ends when closeProcess.Process reports true, unless the active tutorial
		// number is 72, in which case the check is skipped.
		if(false == this.isSelArrowProc)
		{
			return;
		}

		if (TutorialMgr.Instance.ActiveTutorialNo == 72)
		{
			return;
		}
		
		if(closeProcess.Process(null, null))
		{
			Close_SelectArrow();
		}
	}

	/// <summary>
	/// The new clone goes at index Count and is laid out four per row. For example, the sixth slot
	/// (count 5) lands in column 1, row 1, at (-185 + 123, 142 - 123) = (-62, 19). It is named
	/// after its index and starts hidden until ShowHaveJinn calls Show on it.
	/// </summary>
	void addHaveDeck()
	{
		int _count = m_listHaveDeck.Count;
	
		m_listHaveDeck.Add(Instantiate(preItem) as UI_Card_BT_CardSlot);
		m_listHaveDeck[_count].transform.parent = preItem.transform.parent;
		m_listHaveDeck[_count].transform.localScale = Vector3.one;

		int _numX = _count % 4;
		int _numY = _count / 4;
		m_listHaveDeck[_count].transform.localPosition = new Vector3(-185f + _numX * ICON_GAP, 142f - _numY * ICON_GAP);
		m_listHaveDeck[_count].name = _count.ToString();
		
		m_listHaveDeck[_count].gameObject.SetActive(false);
	}

	/// <summary>
	/// 현재 선택된 덱을 갱신한다.
	/// </summary>
	private  void updateSelectDeck()
	{
		// defaultSelDeck must be between 1 and scCardDeck.Length. Every deck view is refreshed,
		// only the current one keeps its selection mark, and its toggle and optional
		// UI_SelectButton are switched on.
		int _listIndex = defaultSelDeck - 1;

		for (int _i = 0; _i < scCardDeck.Length; _i++)
		{
			scCardDeck[_i].update(100);
			if (_listIndex != _i)
			{
				scCardDeck[_i].SetActiveSelMark(false);
			}
		}

		scCardDeck[_listIndex].SetActiveSelMark(true);
		
		m_toggleSelDeck[_listIndex].value = true;
		UI_SelectButton scSelectBtn = m_toggleSelDeck[_listIndex].gameObject.GetComponent<UI_SelectButton>();
		if (scSelectBtn != null)
		{
			scSelectBtn.buttonSelection(); 
		}
		
	}
	
	/// <summary>
	/// 상대정보 갱신
	/// </summary>
	private void updateEnemyUI()
	{
		// With no selected enemy, the enemy panel is hidden and nothing else changes. Otherwise
		// each of the three attributes sets its icon, and a value of 0 also shows that slot's
		// empty marker.
		NGCWCFWebDataCardBTMatchList _enemy = NGCCardBTMgr.Instance.SelEnemy;
		
		if (_enemy == null)
		{
			m_objEnemyEtc.SetActive(false);
			return;
		}

		m_objEnemyEtc.SetActive(true);
		int[] _arrEnemyAttribute = new int[] { _enemy.property_1, _enemy.property_2, _enemy.property_3 };
		
		for (int _i = 0; _i < 3; _i++)
		{
			m_objEnemyEmpty[_i].SetActive( _arrEnemyAttribute[_i] == 0 );
			m_spEnemyAttribute[_i].spriteName = DefineNGCGamePlay.JINN_ATTRIBUTE_ICON_NAME(_arrEnemyAttribute[_i]);
		}
	}
	
	/// <summary>
	/// 갖고 있는 진을 보여줌.
	/// </summary>
	/// <param name='eFilter'>
	/// E filter.
	/// </param>
	public void ShowHaveJinn(NGCChaInventory.Filter eFilter)
	{
		// Steps: drop jinn below the lobby's PvP minimum star grade, sort them so current deck
		// members come first, make the slot pool large enough, hide surplus slots, then mask each
		// deck member with its 1-based slot number. The deck is read through NGCCardBTMgr.SelDeck,
		// which BN_SelDeck keeps equal to defaultSelDeck.
		this.m_eFilter = eFilter;

		NGCItemJinn[] _arrItem = NGCCardBTMgr.Instance.GetJinns(m_eFilter);
		List<NGCItemJinn> _listSelItem = new List<NGCItemJinn>();

		/// 시작별이 설정값 이하는 인벤토리 리스트 에서 안보이게 한다.
		for (int _j = 0; _j < _arrItem.Length; _j++)
		{
			if (_arrItem[_j].StarGrade < NGCDataMgr.Instance.DataVar.lobbyInfo.JinnPvPMinStarGrade)
				continue;

			_listSelItem.Add(_arrItem[_j]);
		}
		_arrItem = _listSelItem.ToArray();

		Array.Sort(_arrItem, new NGCCard_BT_SetDeckComparer());

		// Grows the pool one clone at a time until there is a slot view for every listed jinn.
		while (_arrItem.Length > m_listHaveDeck.Count)
		{
			addHaveDeck();
		}
		if (m_listHaveDeck.Count > _arrItem.Length)
		{
			for (int _j = _arrItem.Length; _j < m_listHaveDeck.Count; _j++)
			{
				m_listHaveDeck[_j].gameObject.SetActive(false);
			}
		}

		NGCItemJinn[] _arrSelItem = NGCCardBTMgr.Instance.GetDeck(NGCCardBTMgr.Instance.SelDeck);
		
		for (int _j = 0; _j < _arrItem.Length; _j++)
		{
			bool _bSel = false;
			m_listHaveDeck[_j].Show(_arrItem[_j]);

			if (null != _arrSelItem)
			{
				for (int _i = 0; _i < _arrSelItem.Length; _i++)
				{
					if (_arrSelItem[_i] != null &&
					    _arrSelItem[_i].ItemUID == _arrItem[_j].ItemUID)
					{
						// The mask shows the slot number, so a jinn in deck index 2 is shown with
						// 3.
						m_listHaveDeck[_j].ShowMask(_i+1);
						_bSel = true;
					}
				}
			}
			else
			{
				_bSel = false;
			}
			
			if (_bSel == false)
			{
				m_listHaveDeck[_j].HideMask();
			}
		}

		m_scView_list.ResetPosition();
		ResetPosScViewDeck();
	}

	/// <summary>
	/// 선택 덱에 있는 슬롯을 클릭했을때, 해당 슬롯에 장착을 해제한다.
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void BN_CloseSelectDeck(GameObject obj)
	{
		// Only the last character of the button's name is parsed, so names must end in a single
		// digit from 1 to 3.
		int _index = Convert.ToInt32(obj.name.Substring(obj.name.Length-1));
		BN_CloseSelectDeck(_index);
	}

	/// <summary>
	/// Rebuilds the current deck with slot idx (1-based) set to null and every other slot copied
	/// from the deck view. An idx outside 1 to 3 writes the deck back unchanged but still marks it
	/// as changed.
	/// </summary>
	public void BN_CloseSelectDeck(int idx)
	{
		m_bChange = true;

		int _index = idx;

		scCardDeck[defaultSelDeck-1].RefSelectedSlots(ref m_scSelDeck);

		NGCItemJinn[] _arrItem = new NGCItemJinn[3];

		for (int _i = 0; _i < 3; _i++)
		{
			_arrItem[_i] = ((_i+1) == _index) ? null : m_scSelDeck[_i].Item; 
		}
		
		NGCCardBTMgr.Instance.SetDeck(defaultSelDeck, _arrItem);
		
		SetUI();
	}

	public void BN_Card_BT_Start()
	{
		// Unsaved edits are saved first, with this method passed as the completion callback.
		// Save_Deck clears m_bChange, so the re-entry goes on to the match request.
		if(m_bChange == true)
		{
			Save_Deck(BN_Card_BT_Start);

			return;
		}

		NGCItemJinn[] _arrItem = NGCCardBTMgr.Instance.GetDeck(NGCCardBTMgr.Instance.SelDeck);

		int _nJinnCount = 0;
		
		if (_arrItem != null &&
		    _arrItem.Length > 0)
		{
			for (int _i = 0; _i < _arrItem.Length; _i++)
			{
				if (_arrItem[_i] != null)
					_nJinnCount++;
			}
		}
		
		// A deck with no jinn at all gets an OK dialog instead of a match request.
		if (_nJinnCount < 1)
		{
			BSModalDlgMgr.root.ShowDlg(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CardBattle_NoOne_InDeck),
				BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
		}
		else
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTMatch(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_MATCH);
		}
	}

	
	/// <summary>
	/// 덱에 들어 있는 3개의 진 (슬롯)을 선택했을때 해당 진(슬롯) 의 위치를 알 수 있게 표시해준다.
	/// 선택한 진은 해당되지 않는다. (어짜피 해당되지 않음)
	/// </summary>
	/// <param name='jinnSelect'>
	/// Object.
	/// </param>
	public void Show_SelectArrows(NGCItemJinn jinnSelect)
	{
		// All three arrows are shown, then the arrow over the slot that already holds this jinn is
		// hidden, because moving a jinn onto its own slot would change nothing.
		ResetPosScViewDeck();

		m_jinnSelectItem = jinnSelect;

		NGCItemJinn[] _arrJinn = NGCCardBTMgr.Instance.GetDeck(defaultSelDeck);

		m_objSelArrow[0].SetActive(true);
		m_objSelArrow[1].SetActive(true);
		m_objSelArrow[2].SetActive(true);

		int _nStatus = -1;
		if (_arrJinn != null)
		{
			for( int i = 0; i < _arrJinn.Length; ++i )
			{
				if( _arrJinn[i] != null && _arrJinn[i].ItemUID == m_jinnSelectItem.ItemUID )
				{
					_nStatus = i;
					m_objSelArrow[i].SetActive(false);
				}
			}
		}
		this.isSelArrowProc = true;

		ShowDeckArrowProc(true);

		closeProcess = new UICloseProcWholeScreenTouch();	
	}

	/// <summary>
	/// With isShow, only the current deck's view shows its arrow; without it, all deck views hide
	/// theirs.
	/// </summary>
	void ShowDeckArrowProc(bool isShow)
	{
		int _listIndex = defaultSelDeck - 1;

		if(isShow)
		{
			for( int i=0; i<scCardDeck.Length; ++i )
			{
				scCardDeck[i].ShowArrow(false);
			}

			scCardDeck[_listIndex].ShowArrow(true);
		}
		else
		{
			for( int i=0; i<scCardDeck.Length; ++i )
			{
				scCardDeck[i].ShowArrow(false);
			}
		}
	}

	public void Close_SelectArrow()
	{
		ShowDeckArrowProc(false);

		this.isSelArrowProc = false;
		m_jinnSelectItem = null;			
	}
	
	/// <summary>
	/// 덱에 있는 3개의 진 중 하나를 눌러 다른 위치로 옮겨준다.
	/// 보드 해당위치에 올라온 아이템을 덱 쪽으로 가져온다.
	/// </summary>
	/// <param name='obj'>
	/// 버튼의 인덱스.
	/// 숫자로 파싱되므로 문자열이 포함되서는 안됨.
	/// </param>
	public void BN_SelectArrow(GameObject obj)
	{
		m_bChange = true;

		// The whole object name is parsed as a number and wrapped into 1 to 3. For example, 5
		// becomes (4 % 3) + 1 = 2.
		int _index = Convert.ToInt32(obj.name);

		// 1 [arr_indx:0] <-- 가장 자리가 ( arrIndx : 2 )
		// 2 [arr_indx:1]
		// 3 [arr_indx:2] <-- 0 0 0		( arrIndx : 0 )
		// 버튼 번호가 높아질 수록 숫자가 작아진다. ( serialNo == arrIndx )
		
		NGCItemJinn[] _arrItem = new NGCItemJinn[3];
		
		_index = (_index - 1) % 3 + 1;
		
		scCardDeck[defaultSelDeck-1].RefSelectedSlots(ref m_scSelDeck);
		
		// _posIndex is the 1-based slot the chosen jinn already occupies, or -1 if it is not in
		// the deck.
		int _posIndex = -1;
		for (int _i = 0; _i < m_scSelDeck.Length; _i++)
		{
			if(	m_scSelDeck[_i].Item != null &&
			   	m_scSelDeck[_i].Item.ItemUID == m_jinnSelectItem.ItemUID)
			{
				_posIndex = _i + 1;
			}
		}
		
		// The target slot gets the chosen jinn, and its old slot gets the target's previous
		// occupant, so the two swap. For example, moving A to slot 3 in [A,B,C] gives [C,B,A].
		// When inserting a jinn from outside the deck, _posIndex is -1, so the target's previous
		// occupant is simply dropped.
		for (int _i = 0; _i < m_scSelDeck.Length; _i++)
		{
			if (_i == _index-1)
			{
				_arrItem[_i] = m_jinnSelectItem;
			}
			else if (_posIndex-1 == _i)
			{
				_arrItem[_i] = m_scSelDeck[_index-1].Item;
			}
			else
			{
				_arrItem[_i] = m_scSelDeck[_i].Item;
			}
		}

		NGCCardBTMgr.Instance.SetDeck(defaultSelDeck, _arrItem);

		Close_SelectArrow();

		SetUI();

		ComLobbySound.root.Play_UI_Sound("UI_Jinn_Wear_01");
	}
	
	
	public void SetUI()
	{
		// 상대방 진 업데이트
		updateEnemyUI();
		
		// The selected-deck marker is refreshed last, after the list has been redrawn and the
		// object has been activated.
		CompareDeck();
		
		// 진 갱신
		ShowHaveJinn(m_eFilter);
		
		this.gameObject.SetActive(true);
	
		updateSelectDeck();
	}



	/// <summary>
	/// Entry point for the screen. It clears the change flag, resets both scroll views for the
	/// given deck, redraws, and pushes a tutorial location that BN_Close pops again.
	/// </summary>
	public void Show(int showSelDeck)
	{
		preItem.gameObject.SetActive(false);
		this.defaultSelDeck = showSelDeck;
		m_bChange = false;
		
		m_scView_list.gameObject.SetActive(true);
		m_scView_list.ResetPosition();
		m_scView_deck.gameObject.SetActive(true);
		ResetPosScViewDeck();
		
		SetUI();
		
		// 가이드 퀘스트 
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Challenge_CardBT_Deck);
	}

	
	/// <summary>
	/// 인벤토리/덱 구성 창 끄기
	/// </summary>
	public void BN_Close()
	{
		// With no enemy selected, the screen is editing the defence deck. Picking a deck number
		// other than MatchDeckNum counts as a change, so it gets saved.
		if (NGCCardBTMgr.Instance.SelEnemy == null)
		{
			if (defaultSelDeck != NGCCardBTMgr.Instance.MatchDeckNum)
			{
				m_bChange = true;
			}
			
			LobbyMgr.root.UI_BattleMode.UI_Card_BT.BN_DefenceDeck(defaultSelDeck);
		}
		else
		{
		}

		Close_SelectArrow();
		
		// The save runs before SelEnemy is cleared and the views are hidden. UpdateUI_DefenceDeck
		// is passed as the completion callback.
		Save_Deck(LobbyMgr.root.UI_BattleMode.UI_Card_BT.UpdateUI_DefenceDeck);
		
		NGCCardBTMgr.Instance.SelEnemy = null;
		m_scView_list.gameObject.SetActive(false);
		m_scView_deck.gameObject.SetActive(false);

		this.gameObject.SetActive(false);

		TutorialMgr.Instance.PopLocation();
	}
	
	/// <summary>
	/// 변경된 덱 저장.
	/// </summary>
	public void Save_Deck(DefineNGCGamePlay.FUNC_DEFAULT funcEnd = null)
	{
		// The flag is cleared whether or not a request was sent.
		if (m_bChange == true)
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTSetDeck(funcEnd),
				DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_SET_DECK);
		}
		
		m_bChange = false;
	}
	
	/// <summary>
	/// 상대 속성값에 선택한 덱슬롯 위에 화살표 가시화
	/// </summary>
	/// <param name='spArrow'>
	/// Sp arrow.
	/// </param>
	/// <param name='nSlotIndex'>
	/// N slot index.
	/// </param>
	private void setEnemyAttributeArrow(UISprite spArrow, int nSlotIndex)
	{
		// Needs a non-null SelEnemy and a filled m_scSelDeck. Each own attribute from 1 to 6 has
		// one enemy value that gives "up@sprite" and one that gives "down@sprite"; any other
		// pairing, or an empty slot (0), leaves the sprite name empty. For example, own 4 against
		// enemy 3 gives "up@sprite".
		int _index = nSlotIndex - 1;
		NGCWCFWebDataCardBTMatchList _enemy = NGCCardBTMgr.Instance.SelEnemy;
		int[] _arrEnemyAttribute = new int[] { _enemy.property_1, _enemy.property_2, _enemy.property_3 };
		
		int[] _arrMyAttribute = new int[] { m_scSelDeck[0].Item !=  null ? m_scSelDeck[0].Item.Attribute : 0, 
			m_scSelDeck[1].Item != null ? m_scSelDeck[1].Item.Attribute : 0, 
				m_scSelDeck[2].Item != null ? m_scSelDeck[2].Item.Attribute : 0 };

		spArrow.spriteName = string.Empty;
		switch (_arrMyAttribute[_index])
		{
			case 4:
				if (_arrEnemyAttribute[_index] == 3) spArrow.spriteName ="up@sprite";			// 불리
				else if (_arrEnemyAttribute[_index] == 6) spArrow.spriteName ="down@sprite";		// 유리
				break;
			case 6:
				if (_arrEnemyAttribute[_index] == 4) spArrow.spriteName ="up@sprite";
				else if (_arrEnemyAttribute[_index] == 5) spArrow.spriteName ="down@sprite";
				break;
			case 3:
				if (_arrEnemyAttribute[_index] == 2) spArrow.spriteName ="up@sprite";
				else if (_arrEnemyAttribute[_index] == 4) spArrow.spriteName ="down@sprite";
				break;
			case 1:
				if (_arrEnemyAttribute[_index] == 5) spArrow.spriteName ="up@sprite";
				else if (_arrEnemyAttribute[_index] == 2) spArrow.spriteName ="down@sprite";
				break;
			case 2:
				if (_arrEnemyAttribute[_index] == 1) spArrow.spriteName ="up@sprite";
				else if (_arrEnemyAttribute[_index] == 3) spArrow.spriteName ="down@sprite";
				break;
			case 5:
				if (_arrEnemyAttribute[_index] == 6) spArrow.spriteName ="up@sprite";
				else if (_arrEnemyAttribute[_index] == 1) spArrow.spriteName ="down@sprite";
				break;
			default:
				spArrow.spriteName = string.Empty;
				break;
		}
	}
	
	/// <summary>
	/// 스텟비교
	/// </summary>
	private void CompareDeck()
	{
		for(int _i = 0; _i < scCardDeck.Length; _i++)
		{
			scCardDeck[_i].compareDeckWithEnemyAttribute();
		}	
	}
	
	/// <summary>
	/// 덱 선택 토글
	/// </summary>
	/// <param name='obj'>
	/// Object.
	/// </param>
	public void BN_SelDeck(GameObject obj)
	{
		// The button name is the deck number. Tapping the deck that is already selected does
		// nothing; otherwise the manager's deck and defaultSelDeck are updated together and the
		// screen is redrawn.
		int _selIndex = Convert.ToInt32(obj.name);
		if(NGCCardBTMgr.Instance.SelDeck == _selIndex)
		{
			return;
		}
		NGCCardBTMgr.Instance.SelDeck = _selIndex;
		defaultSelDeck = NGCCardBTMgr.Instance.SelDeck;
		
		SetUI();
		
		ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");

		// 덱에 대한 Arrow 관련 프로세스가 진행되고 있으면,
		// 덱을 바로 잘라버려준다.
		ShowDeckArrowProc(this.isSelArrowProc);
	} //BN_SelDeck
	
	
	public void BN_Tap(GameObject obj)
	{
		obj.GetComponent<UI_SelectButton>().setSelectedState(true);
		// The tab button's name is parsed as the numeric value of the inventory filter.
		ShowHaveJinn((NGCChaInventory.Filter)Convert.ToInt32(obj.name));
	} //BN_Tap



	/// <summary>
	/// Jinn whose info popup is open. RemoveSelectDeck and Show_SelectArrows read it when the popup
	/// buttons are pressed.
	/// </summary>
	private NGCItemJinn infoItem;

	public void BN_Info_Card(NGCItemJinn item)
	{
		infoItem = item;

		// 현재 덱 중에 있는지 없는지 체크
		if (CheckCardInDeck(infoItem) != -1)
		{
			BN_Info_Deck_Card();
		}
		else
		{
			BN_Info_List_Card();
			if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_FIRST_CARD))
			{
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_FIRST_CARD, 0);
			}
			else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_SECOND_CARD))
			{
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_SECOND_CARD, 0);
			}
			else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_THIRD_CARD))
			{
				TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_THIRD_CARD, 0);
			}
		}
	}

	private void Show_SelectArrows()
	{
		Show_SelectArrows(infoItem);

		ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");

		LobbyMgr.root.UI_Info_Card.BN_Close();
	}

	private void RemoveSelectDeck()
	{
		int index = CheckCardInDeck(infoItem);
		// CheckCardInDeck returns a 0-based index, and BN_CloseSelectDeck expects a 1-based one.
		BN_CloseSelectDeck(index + 1);

		ComLobbySound.root.Play_UI_Sound("UI_Jinn_Wear_01");

		LobbyMgr.root.UI_Info_Card.BN_Close();
	}

	private void BN_Info_Deck_Card()
	{
		List<UI_Item_Info_Card.OtherBtn> btnInfoList = new List<UI_Item_Info_Card.OtherBtn>();

		UI_Item_Info_Card.OtherBtn showSelectArrow = new UI_Item_Info_Card.OtherBtn();

		showSelectArrow.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CardBattle_JinnRemove);
		showSelectArrow.func = RemoveSelectDeck;

		UI_Item_Info_Card.OtherBtn showSelectArrows = new UI_Item_Info_Card.OtherBtn();
		showSelectArrows.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CardBattle_JinnMove);
		showSelectArrows.func = Show_SelectArrows;

		btnInfoList.Add(showSelectArrow);
		btnInfoList.Add(showSelectArrows);

		LobbyMgr.root.BN_Info_Jinn(infoItem, btnInfoList.ToArray());
	}
	
	private void BN_Info_List_Card()
	{
		List<UI_Item_Info_Card.OtherBtn> btnInfoList = new List<UI_Item_Info_Card.OtherBtn>();

		UI_Item_Info_Card.OtherBtn showSelectArrows = new UI_Item_Info_Card.OtherBtn();
		showSelectArrows.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CardBattle_JinnInsert);
		showSelectArrows.func = Show_SelectArrows;

		btnInfoList.Add(showSelectArrows);

		LobbyMgr.root.BN_Info_Jinn(infoItem, btnInfoList.ToArray());
	}

	/// <summary>
	/// 선택한 카드가 현재 덱에 있는지 없는지 체크한다.
	/// </summary>
	/// <returns>
	/// 덱 인덱스, -1의 경우 덱에 없음.
	/// </returns>
	/// <param name='item'>
	/// Item.
	/// </param>
	private int CheckCardInDeck(NGCItemJinn item)
	{
		// Returns the 0-based index of the last slot in the current deck that matches item, or -1
		// if none matches.
		int _retVal  = -1;

		NGCItemJinn[] arrJinn = NGCCardBTMgr.Instance.GetDeck(this.defaultSelDeck);
		
		for (int _i = 0; _i < arrJinn.Length; _i++)
		{
			if (arrJinn[_i] == item)
			{
				_retVal = _i;
			}
		}

		return _retVal;
	}

	private void ResetPosScViewDeck()
	{
		// Scrolls the deck view so the selected deck is in place, using the formula described at
		// ScrollView_Deck_Relative_Y.
		this.m_scView_deck.relativePositionOnReset = 
		new Vector2( 0,
		             ScrollView_Deck_Default_Y + (this.defaultSelDeck - 1) * ScrollView_Deck_Relative_Y);
		
		this.m_scView_deck.ResetPosition();
	}
}

public class NGCCard_BT_SetDeckComparer : IComparer<NGCItemJinn>
{
	#region IComparer implementation
	/// <summary>
	/// Orders by deck slot first, with non-members given 10000 so they follow every member. Ties
	/// are broken by higher StarGrade, then higher TotalPoint, then higher Level, then lower
	/// CreateIndex. The deck is read again on every comparison.
	/// </summary>
	public int Compare (NGCItemJinn x, NGCItemJinn y)
	{
		NGCItemJinn[] arrJinn = NGCCardBTMgr.Instance.GetDeck(NGCCardBTMgr.Instance.SelDeck);
		
		int idxX = 10000;
		int idxY = 10000;

		for (int i = 0; i < arrJinn.Length; i++)
		{
			if(arrJinn[i] != null)
			{
				if (x.ItemUID == arrJinn[i].ItemUID)
				{
					idxX = i;
				}

				if (y.ItemUID == arrJinn[i].ItemUID)
				{
					idxY = i;
				}
			}
		}

		if (idxX < idxY)
		{
			return -1;
		}
		if (idxX > idxY)
		{
			return 1;
		}

		if (x.StarGrade > y.StarGrade)
		{
			return -1;
		}
		if (x.StarGrade < y.StarGrade)
		{
			return 1;
		}

		if (x.TotalPoint > y.TotalPoint)
		{
			return -1;
		}
		if (x.TotalPoint < y.TotalPoint)
		{
			return 1;
		}

		if (x.Level > y.Level)
		{
			return -1;
		}
		if (x.Level < y.Level)
		{
			return 1;
		}

		if (x.CreateIndex < y.CreateIndex)
		{
			return -1;
		}
		if (x.CreateIndex > y.CreateIndex)
		{
			return 1;
		}
		
		return 0;
	}
	#endregion
}
