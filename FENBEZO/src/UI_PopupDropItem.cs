/*
 * Fills a popup with a map's reward icons in two lists that page independently: drop rewards, 10
 * per page, and clear rewards, 5 per page. setData hides every icon slot and stores the map. It
 * fetches both reward sets, optionally swaps each for 32 blank entries, then renders page 0 of
 * each list. Rendering sets the previous and next buttons from the page bounds, then gives each
 * entry in range an atlas and a sprite name. The page handlers fetch the set again from the stored
 * map, hide that list's slots and render the page one step away, so setData must run before any
 * page button is used.
 */
using UnityEngine;
using System;

public class UI_PopupDropItem : MonoBehaviour {

	// 인스펙터
	public UISprite[] m_DropItemIcons;		// 드랍 아이템 아이콘들
	/// <summary>
	/// The page renderers write slot indices 0 up to the page size minus one, so these arrays must
	/// hold at least 10 drop slots and 5 clear slots.
	/// </summary>
	public UISprite[] m_ClearItemIcons;		// 클리어 아이템 아이콘들

	public GameObject[] m_DropPageBtn;		// 페이지 버튼(이전, 다음) : [이전,다음]순서로 버튼객체가 들어있다.
	/// <summary>
	/// Same layout as m_DropPageBtn, index 0 for previous and index 1 for next, so both arrays need
	/// at least two entries.
	/// </summary>
	public GameObject[] m_ClearPageBtn;

	/// <summary>
	/// A page covers indices page*size up to, but not including, (page+1)*size; drop page 2 shows
	/// entries 20 to 29.
	/// </summary>
	private int DROP_ITEM_CNT_PER_PAGE = 10;// 드랍 아이템 페이지 하나당 보여줄 최대 아이템 수 초기값 = 10개
	private int CLEAR_ITEM_CNT_PER_PAGE = 5; // 클리어 아이템 페이지 하나당 보여줄 최대 아이템 수 초기값 = 5개

	private int PAGE_PREV = 0;				// m_DropPageBtn, m_ClearPageBtn에 들어있는 [이전], [다음] 게임오브젝트를 찾을때(Index로 찾을때) XXX_PageBtn[XXX] 로 쓰면 가독성이 좋아진다.
	private int PAGE_NEXT = 1;				// m_DropPageBtn, m_ClearPageBtn에 들어있는 [이전], [다음] 게임오브젝트를 찾을때(Index로 찾을때) XXX_PageBtn[XXX] 로 쓰면 가독성이 좋아진다.

	/// <summary>
	/// Kept so the page handlers can fetch the reward sets again; it stays null until setData runs.
	/// </summary>
	NGCMap m_Map;

	int m_DropItemCnt;		// 드랍 아이템 수
	/// <summary>
	/// Current page, moved by one in each page handler with no range check; the handlers rely on
	/// the buttons being hidden at either end.
	/// </summary>
	int m_DropPage;			// 드랍 아이템 페이지
	int m_ClearItemCnt;		// 클리어 아이템 수
	int m_ClearPage;		// 클리어 아이템 페이지

	/// <summary>
	/// When set, both lists get 32 blank entries, giving 4 drop pages (10, 10, 10, 2) and 7 clear
	/// pages (six of 5, then 2).
	/// </summary>
	public bool m_Test;		// 아이템 수가 0일 경우 얼만큼 나오는 지 테스트하기 위한 변수.

	// 메서드

	private void initDropItemIcons()
	{
		foreach(UISprite item in m_DropItemIcons)
		{
			// Rendering only turns slots on, so every slot is hidden first; otherwise a short last
			// page would keep icons from the page before it.
			item.gameObject.SetActive(false);			
		}		
	}

	private void initClearItemIcons()
	{
		foreach(UISprite item in m_ClearItemIcons)
		{
			item.gameObject.SetActive(false);			
		}
	}

	private void init()
	{
		initDropItemIcons();
		initClearItemIcons();		
	}

	public void show()
	{
		gameObject.SetActive(true);						// 호출하는 곳에서 처리할 수도 있지만 true
	}

	private void hide()
	{
		gameObject.SetActive(false);
	}	

	public void setData(NGCMap map_)
	{
		// Both lists are hidden before the data arrives, so a null reward set leaves its list
		// empty.
		init();							// UI 들을 초기화				
		
		m_Map = map_;

		DBRewardSetItem[] clearItems;			// 맵에서 보상셋에 클리어 아이템 정보를 얻어온다.
		DBRewardSetItem[] dropItems;			// 맵에서 보상셋에 드랍 아이템 정보를 얻어온다.

		m_Map.GetClearRewardSet(out clearItems);
		m_Map.GetDropRewardSet(out dropItems);

		// The test data is applied after the fetch, so it replaces whatever the map returned.
		Test_ItemData(ref clearItems, m_Test);			// 아이템 개수가 0일 경우의 테스트가 필요한 경우만 아래 메서드를 호출
		Test_ItemData(ref dropItems, m_Test);

		// GetClearRewardSet, GetDropRewardSet에서 전달받은 아이템 정보를 DropItemIcons, ClearItemIcons에 저장, 아이템 개수가 10개이상인 경우 첫페이지만 표시하고 [다음] 버튼을 표시한다.
		if(dropItems != null)
			setDropItemList(0, ref dropItems);
		// A null set skips rendering, so that list's page buttons keep their earlier state.
		if(clearItems != null)
			setClearItemList(0, ref clearItems);
	}

	private void setDropItemList(int page_, ref DBRewardSetItem[] items_)
	{
		// All four arrays are checked, so if any one of them is missing, neither list is drawn.
		if(m_DropPageBtn == null || m_ClearPageBtn == null || m_DropItemIcons == null || m_ClearItemIcons == null)
			return;
		
		m_DropPage = page_;

		int startIndex = page_ * DROP_ITEM_CNT_PER_PAGE;   // 표시할 페이지의 시작 인덱스
		if(page_ > 0)
		{
			m_DropPageBtn[PAGE_PREV].SetActive(true);
		}
		else
		{
			m_DropPageBtn[PAGE_PREV].SetActive(false);
		}

		// max is the exclusive end of the page. With 12 entries, page 0 has max 10 < 12, so next
		// is shown. Page 1 has max 20 >= 12, so next is hidden and the loop draws only indices 10
		// and 11.
		int max = (page_ + 1) * DROP_ITEM_CNT_PER_PAGE;
		if(max < items_.Length)
		{
			m_DropPageBtn[PAGE_NEXT].SetActive(true);
		}
		else
		{
			m_DropPageBtn[PAGE_NEXT].SetActive(false);
		}

		// 페이지를 넘길때마다 아이템의 개수를 DROP_ITEM_CNT_PER_PAGE개로 정리해서 출력

		int nCnt = 0;
		// nCnt counts slots from 0 on each page, while i walks the entries in the full array.
		for(int i = startIndex; i < items_.Length; i++)
		{
			if(i == max)
				break;
			
			// Entries that name an item look up their icon type and sprite by item ID. Only these
			// four types use their own atlas; every other item type uses the ETC atlas.
			if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.ITEM_ID)
			{							
				DefineNGCGamePlay.ITEM_TYPE TempImgType;
				string TempImgName = null;
					
				LinkItemIDToDBData.GetIconString(items_[i].ItemID, out TempImgType, out TempImgName);

				if( TempImgType == DefineNGCGamePlay.ITEM_TYPE.GEM ||
					TempImgType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE ||
					TempImgType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE ||
					TempImgType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX )
				{
					m_DropItemIcons[nCnt].atlas = NGCUIInGameMgr.root.GetItemIconAtlas(TempImgType);
				}
				else
				{
					m_DropItemIcons[nCnt].atlas = NGCUIInGameMgr.root.GetItemIconAtlas( DefineNGCGamePlay.ITEM_TYPE.ETC );
				}				

				m_DropItemIcons[nCnt].spriteName = TempImgName;										
			}
			else	// items_[i].Type 이 Item ID 가 아닌 경우 표시한다.
			{
				// Icons.xml의 ETC에 정의된 이미지파일들을 ITEM아틀라스가 아닌 ETC 아틀라스에 넣어야한다.
				// DropItemIcons does not have Icons.xml need to set ETC Atlas(original file part)

				m_DropItemIcons[nCnt].atlas = NGCUIInGameMgr.root.GetItemIconAtlas( DefineNGCGamePlay.ITEM_TYPE.ETC );

				// Other entry types use fixed sprite names in the ETC atlas. An unmatched type
				// leaves the slot's earlier sprite name in place.
				string TempImgName = null;

				if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.GOLD_ID)
				{
					TempImgName = "ETC_GOLD";
					m_DropItemIcons[nCnt].spriteName = TempImgName;
				}
				else if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.CASH_ID)
				{
					TempImgName = "ETC_JEWEL";
					m_DropItemIcons[nCnt].spriteName = TempImgName;
				}
				else if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.BOSS_ID)
				{
					TempImgName = "ETC_BOSS";
					m_DropItemIcons[nCnt].spriteName = TempImgName;
				}
				else if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.UPPER_BOSS_ID)
				{
					TempImgName = "ETC_SPECIAL";
					m_DropItemIcons[nCnt].spriteName = TempImgName;
				}				
				else
				{
				
				}
			}

			// The slot is turned on for every entry in range, whichever branch handled it.
			m_DropItemIcons[nCnt].gameObject.SetActive(true);
			nCnt++;			
		}

		// Icons.xml에서 아이템의 Type을 확인해서 아이템의 이미지가 속해 있는 Atlas를 NGCUIInGameMgr로 부터 참조해서 가져오는 방식
	}

	private void setClearItemList(int page_, ref DBRewardSetItem[] items_)
	{
		if(m_DropPageBtn == null || m_ClearPageBtn == null || m_DropItemIcons == null || m_ClearItemIcons == null)
			return;

		m_ClearPage = page_;

		int startIndex = page_ * CLEAR_ITEM_CNT_PER_PAGE;
		if(page_ > 0)
		{
			m_ClearPageBtn[PAGE_PREV].SetActive(true);
		}
		else
		{
			m_ClearPageBtn[PAGE_PREV].SetActive(false);
		}

		int max = (page_ + 1) * CLEAR_ITEM_CNT_PER_PAGE;
		if(max < items_.Length)
		{
			m_ClearPageBtn[PAGE_NEXT].SetActive(true);
		}
		else
		{
			m_ClearPageBtn[PAGE_NEXT].SetActive(false);
		}

		// 페이지를 넘길때마다 아이템의 개수를 CLEAR_ITEM_CNT_PER_PAGE개로 정리해서 출력

		int nCnt = 0;
		for(int i = startIndex; i < items_.Length; i++)
		{
			if(i == max)
				break;

			// Icons.xml에서 아이템의 Type을 확인해서 아이템의 이미지가 속해 있는 Atlas를 NGCUIInGameMgr로 부터 참조해서 가져오는 방식
			if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.ITEM_ID)		// Item
			{												
				DefineNGCGamePlay.ITEM_TYPE TempImgType;
				string TempImgName = null;
					
				LinkItemIDToDBData.GetIconString(items_[i].ItemID, out TempImgType, out TempImgName);
				
				// As in the drop list, every item type outside these four uses the ETC atlas.
				if( TempImgType == DefineNGCGamePlay.ITEM_TYPE.GEM ||
					TempImgType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE ||
					TempImgType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE ||
					TempImgType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX )
				{
					m_ClearItemIcons[nCnt].atlas = NGCUIInGameMgr.root.GetItemIconAtlas(TempImgType);

				}
				else
				{				
					m_ClearItemIcons[nCnt].atlas = NGCUIInGameMgr.root.GetItemIconAtlas( DefineNGCGamePlay.ITEM_TYPE.ETC );
				}

				m_ClearItemIcons[nCnt].spriteName = TempImgName;

			}
			else	// items_[i].Type 이 Item ID 가 아닌 경우 표시한다.
			{
				// Icons.xml의 ETC에 정의된 이미지파일들을 ITEM아틀라스가 아닌 ETC 아틀라스에 넣어야한다.
				// Icons.xml has information for ETC atlas need to set ETC Atlas for original file(No upper atlas)
				
				m_ClearItemIcons[nCnt].atlas = NGCUIInGameMgr.root.GetItemIconAtlas( DefineNGCGamePlay.ITEM_TYPE.ETC );

				string TempImgName = null;

				if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.GOLD_ID)
				{
					TempImgName = "ETC_GOLD";
					m_ClearItemIcons[nCnt].spriteName = TempImgName;
				}
				else if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.CASH_ID)
				{
					TempImgName = "ETC_JEWEL";
					m_ClearItemIcons[nCnt].spriteName = TempImgName;
				}
				else if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.BOSS_ID)
				{
					TempImgName = "ETC_BOSS";
					m_ClearItemIcons[nCnt].spriteName = TempImgName;
				}
				else if(items_[i].Type == (int)DefineNGCGamePlay.SEARCH_DROP_DATA.UPPER_BOSS_ID)
				{
					TempImgName = "ETC_SPECIAL";
					m_ClearItemIcons[nCnt].spriteName = TempImgName;
				}				
				else
				{
				
				}
			}
			
			m_ClearItemIcons[nCnt].gameObject.SetActive(true);
			nCnt++;
		}
	}

	// 버튼 핸들러 메서드

	public void exitButton()		// EXIT 버튼
	{
		hide();						// UI를 Disable
	}

	/// <summary>
	/// The page counter is raised before rendering, so m_ClearPage already holds the new page while
	/// it is drawn.
	/// </summary>
	private void clearBtnNext()		// 클리어 아이템 리스트에 [다음] 버튼이 있는 경우 표시할 이벤트 
	{		
		initClearItemIcons();		// 클리어 아이템 UI 초기화

		DBRewardSetItem[] clearItems;		// 맵에서 보상셋에 클리어 아이템 정보를 얻어온다.
		m_Map.GetClearRewardSet(out clearItems);
		Test_ItemData(ref clearItems, m_Test);

		setClearItemList(++m_ClearPage, ref clearItems);
	}

	/// <summary>
	/// Works like clearBtnNext but lowers the counter by one.
	/// </summary>
	private void clearBtnPrev()		// 클리어 아이템 리스트에 [이전] 버튼이 있는 경우 표시할 이벤트
	{
		initClearItemIcons();		// 클리어 아이템 UI 초기화

		DBRewardSetItem[] clearItems;		// 맵에서 보상셋에 클리어 아이템 정보를 얻어온다.
		m_Map.GetClearRewardSet(out clearItems);
		Test_ItemData(ref clearItems, m_Test);

		setClearItemList(--m_ClearPage, ref clearItems);
	}

	/// <summary>
	/// Drop-list counterpart of clearBtnNext; it needs m_Map from setData.
	/// </summary>
	private void dropBtnNext()		// 드랍 아이템 리스트에 [다음] 버튼이 있는 경우 표시할 이벤트
	{
		initDropItemIcons();		// 드랍 아이템 UI 초기화
				
		DBRewardSetItem[] dropItems;			// 맵에서 보상셋에 드랍 아이템 정보를 얻어온다.
		m_Map.GetDropRewardSet(out dropItems);
		Test_ItemData(ref dropItems, m_Test);

		setDropItemList(++m_DropPage, ref dropItems);
	}

	private void dropBtnPrev()		// 드랍 아이템 리스트에 [이전] 버튼이 있는 경우 표시할 이벤트
	{
		initDropItemIcons();		// 드랍 아이템 UI 초기화
				
		DBRewardSetItem[] dropItems;			// 맵에서 보상셋에 드랍 아이템 정보를 얻어온다.
		m_Map.GetDropRewardSet(out dropItems);
		Test_ItemData(ref dropItems, m_Test);

		setDropItemList(--m_DropPage, ref dropItems);
	}

	/// <summary>
	/// When bTest_ is false the array passed in is left as it was, including null. Otherwise it is
	/// replaced through ref.
	/// </summary>
	private void Test_ItemData(ref DBRewardSetItem[] testItems_, bool bTest_)		// 아이템 수가 모자랄때 확인용
	{
		if(!bTest_) // if false, skip this member function.
			return;

		// The new array is filled with default-constructed entries, so rendering never sees a null
		// element.
		testItems_ = new DBRewardSetItem[32];

		for(int i = 0; i < testItems_.Length; i++)
		{
			testItems_[i] = new DBRewardSetItem();
		}
		
	}
}
