/*
 * Builds the story-mode stage map for one chapter and scrolls it to the stage of interest. Show
 * drives the work: it hides all stage buttons, fetches and sorts the chapter's maps, clones the
 * first button until there are enough, lays the active buttons out left to right in SetMapsPos,
 * loads the chapter background, then calls SetAutoPos. SetAutoPos picks the map recorded after a
 * stage clear, or else the selected story map, and hands it to CenterOn or RightOn. These share
 * the springPanel field with Show. The chapter buttons call Show, and OnEnable and OnDisable keep
 * objView in step with the chapter picker.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_StoryMode : MonoBehaviour
{
	/// <summary>
	/// Static handle assigned in Awake; the most recently awakened instance wins.
	/// </summary>
	public static UI_StoryMode root;
	bool isInit = false;

	/// <summary>
	/// Stage buttons in display order. Element 0 is the template that AddItem clones and SetMapsPos
	/// reads, so the list must not be empty.
	/// </summary>
	public List<UI_BNStage> listBnStage;
	public UIScrollView scrollView;

	public UIButton[] bnScene;		
	public UILabel[] labelSceneBossName;

	public UnityEngine.GameObject objTutorial;
	public UISprite spChaIcon;			

	public UnityEngine.GameObject[] objSelChapter;	// 0- 일반/튜토리얼, 1- 함정		

	// 챕터 선택창
	public UnityEngine.GameObject objView;
	public UICenterOnChild centerChild;

	public UnityEngine.GameObject objSelChapterView;    // 탭시 등장하는 챕터 선택 창
	public UISprite[] spChaIconSelChapter;				// 선택 챕터 UI
	public UILabel laChapterInfo;		

	float saveSelMapScrollViewPos;

	void Awake()
	{
		root = this;
	}

	void Start ()
	{
	}

	/// <summary>
	/// Clones element 0 under the same parent, resets its scale to one and appends it, so each
	/// clone carries the template's components and setup.
	/// </summary>
	void AddItem(int pos)
	{
		UI_BNStage item = Instantiate(listBnStage[0]) as UI_BNStage;
		item.transform.parent = listBnStage[0].transform.parent;
		item.transform.localScale = UnityEngine.Vector3.one;
		
		listBnStage.Add(item);
	}

	/// <summary>
	/// Places the leading run of active buttons horizontally. x starts at -215 and advances 190 per
	/// stage, with 33 extra on each side of an icon-3 stage and 55 extra on each side of an icon-4
	/// stage. Counting stops at the first inactive button. Example: icons 0, 4, 0 give x of -215,
	/// 30 and 275, and objSelChapter[1] lands at 465.
	/// </summary>
	void SetMapsPos()
	{
		float iDivide = -215;
		int iCount = 0;
		while (iCount < listBnStage.Count && listBnStage[iCount].gameObject.activeSelf)
			iCount++;
		// With no active buttons iLast falls back to 0, so element 0 is still inspected below.
		int iLast = Mathf.Max(iCount - 1, 0);
		for (int i = 0; i < iCount; i++)
		{
			// 심연의 사원 앞 여백 늘리기								
			if (listBnStage[i].MapInfo.MapIconID == 3) // 보스전
			{
				iDivide += 33;
			}
			
			if (i > 0 && listBnStage[i - 1].MapInfo.MapIconID == 3)
			{
				iDivide += 33;
			}

			// 보스 영문 → 한글 길어짐에 따른 보완
			if (listBnStage[i].MapInfo.MapIconID == 4) // 보스전
			{							
				iDivide += 55;
			}			
			
			// 보스 문 다음 지도 위치 수정

			if (i > 0 && listBnStage[i - 1].MapInfo.MapIconID == 4)
			{
				iDivide += 55;
			}						

			listBnStage[i].transform.localPosition = new Vector3(iDivide, 37.532f);
			iDivide += 190;						
		}
		
		// 6 : bonus
		if (listBnStage[iLast].MapInfo.MapIconID == 3)
		{
			iDivide += 33;
		}		
		
		// 6 : bonus
		if (listBnStage[iLast].MapInfo.MapIconID == 4)
		{
			iDivide += 55;
		}				
		
		objSelChapter[1].transform.localPosition = new Vector3(iDivide, 37.532f);
	}

	/// <summary>
	/// Does nothing when neither the post-clear map nor the selected story map exists. The listed
	/// tutorials force the first story map of scene 1 to the right edge. Only when isCheckRightOn
	/// is true is the post-clear map right-aligned and then cleared; otherwise CenterOn decides.
	/// </summary>
	void SetAutoPos(DefineNGCGamePlay.SCENE_ID selectSceneID, bool isCheckRightOn = false)
	{
		NGCMap map = null;
		if (NGCMapMgr.Instance.LastOpenMapAfterStageClear != null)
			map = NGCMapMgr.Instance.LastOpenMapAfterStageClear;
		else
			map = NGCMapMgr.Instance.GetSelStoryMap();

		if (map == null) return;

		if (scrollView == null)
		{
			scrollView = objView.GetComponent<UIScrollView>();
		}

		// 낙성전 하이라이트 ~_~;
		if (TutorialMgr.Instance.ActiveTutorialNo == 14 ||
			TutorialMgr.Instance.ActiveTutorialNo == 22 ||
			TutorialMgr.Instance.ActiveTutorialNo == 33 ||
			TutorialMgr.Instance.ActiveTutorialNo == 42)
		{
			RightOn(new NGCMap(DefineNGCGamePlay.STORY_MAP_FIRST_ID), DefineNGCGamePlay.SCENE_ID.SCENE_1);
			return;
		}

		if(isCheckRightOn && NGCMapMgr.Instance.LastOpenMapAfterStageClear != null )
		{
			RightOn(map, (DefineNGCGamePlay.SCENE_ID)map.SubType );
			// Clearing it here means later calls fall back to GetSelStoryMap.
			NGCMapMgr.Instance.LastOpenMapAfterStageClear = null;
		}  
		else
		{
			CenterOn(map, selectSceneID);
		}
	}

	/// <summary>
	/// Centres the map's stage only when the map belongs to the chapter on show; other chapters and
	/// tutorial maps reset the view to its start. The list index is (ThemeID - 1) * 12 + MapNo,
	/// with MapNo 13 mapped to 49. Theme 2, map 5 gives 17 and centres listBnStage[16]. Indices
	/// below 4 stay at the start, and indices of 47 or more snap to the end.
	/// </summary>
	public void CenterOn(NGCMap lastMap, DefineNGCGamePlay.SCENE_ID selectSceneID)
	{
		if (lastMap.SubType == (int)selectSceneID)
		{
			if (lastMap.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL)
			{
				scrollView.SetDragAmount(0, scrollView.panel.clipRange.y, false);
				return;
			}

			int realMapNum = 0;

			if (lastMap.MapNo == 13)
				realMapNum = 49;
			else
				realMapNum = (lastMap.ThemeID - 1) * 12 + lastMap.MapNo;

			if (realMapNum < 4)
			{
				scrollView.SetDragAmount(0, scrollView.panel.clipRange.y, false);
				return;
			}
			else if (realMapNum >= 47)
			{
				scrollView.UpdateScrollbars(true);

				scrollView.SetDragAmount(1, scrollView.panel.clipRange.y, false);

				// At the far end a SpringPanel is added if missing and aimed at the current x, so
				// it holds the view where SetDragAmount(1) just put it.
				if (springPanel == null)
					springPanel = scrollView.gameObject.AddComponent<SpringPanel>();
				if (springPanel != null)
				{
					springPanel.target.x = scrollView.transform.localPosition.x;
					springPanel.enabled = true;
				}
			}
			else
			{
				centerChild.CenterOn(scrollView, listBnStage[realMapNum - 1].transform, false);
			}
		}
		else
		{
			scrollView.SetDragAmount(0, scrollView.panel.clipRange.y, false);
		}
	}

	/// <summary>
	/// Uses the same steps as CenterOn, with three differences: there is no chapter or tutorial
	/// check, MapNo 13 gets no special index, and the end snap starts at 48. Mid-list stages are
	/// aligned through centerChild.RightOn by the third world corner of their icon.
	/// </summary>
	public void RightOn(NGCMap lastMap, DefineNGCGamePlay.SCENE_ID selectSceneID)
	{
		int realMapNum = (lastMap.ThemeID - 1) * 12 + lastMap.MapNo;

		if (realMapNum < 4)
		{
			scrollView.SetDragAmount(0, scrollView.panel.clipRange.y, false);
			return;
		}
		else if (realMapNum >= 48)
		{
			scrollView.UpdateScrollbars(true);

			scrollView.SetDragAmount(1, scrollView.panel.clipRange.y, false);

			if (springPanel == null)
				springPanel = scrollView.gameObject.AddComponent<SpringPanel>();
			if (springPanel != null)
			{
				springPanel.target.x = scrollView.transform.localPosition.x;
				springPanel.enabled = true;
			}
		}
		else
		{
			centerChild.RightOn(scrollView, listBnStage[realMapNum - 1].spStageIcon.worldCorners[2], 0, false);
		}
	}

	public void Show(DefineNGCGamePlay.SCENE_ID sceneID = DefineNGCGamePlay.SCENE_ID.SCENE_1)
	{
		// A spring left from another chapter is stopped so it does not keep moving the freshly
		// built list.
		if ( eSelectScene != sceneID ) {
			springPanel = scrollView.gameObject.GetComponent<SpringPanel>();
			if (springPanel != null)
			{
				springPanel.enabled = false;
			}			
		}
		
		eSelectScene = sceneID;

		int realSceneNum = (int)eSelectScene;

		laChapterInfo.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Storymode_Chapter_Number, realSceneNum);
		
		// 튜토리얼을 제외하고 함정은 제외하고 지도 리스트를 보여줌
		if (sceneID == DefineNGCGamePlay.SCENE_ID.SCENE_1)
		{
			objTutorial.SetActive(true);
			objSelChapter[0].SetActive(false);
		}
		else
		{
			objTutorial.SetActive(false);
			objSelChapter[0].SetActive(true);
		}
		
		if (sceneID == DefineNGCGamePlay.SCENE_ID.SCENE_LIMIT)
		{
			objSelChapter[1].SetActive(true);
		}
		else
		{
			objSelChapter[1].SetActive(true);
		}
		
		spChaIcon.gameObject.SetActive(false);
		
		// Everything is hidden first, so buttons beyond the new chapter's map count stay hidden.
		for (int j = 0; j < listBnStage.Count; j++)
		{
			listBnStage[j].gameObject.SetActive(false);
		}
		
		// 선택된 Scene에 대하여 지도 리스트 받아옴
		NGCMap[] lastUserMapList = NGCMapMgr.Instance.GetStoryMapList(sceneID);
		
		// 동적으로 맵을 추가해줌. 첫번째 버튼 인스턴스를 복제해서 생성
		System.Array.Sort(lastUserMapList, new NGCMapOrderComparer());
		int iListCount = 0;		
		// The pool only grows; surplus buttons are kept for reuse.
		while (listBnStage.Count < lastUserMapList.Length)
		{
			AddItem(iListCount++);
		}
		
		for (int k = 0; k < lastUserMapList.Length; k++)
		{
			listBnStage[k].Show(lastUserMapList[k]);
		}
						
		// 현재 챕터 씬 선택버튼 활성화
		for (int i = 0; i < bnScene.Length; i++)
		{
			// Scene IDs are treated as 1-based here, so scene 1 disables bnScene[0] and leaves the
			// others clickable.
			bnScene[i].isEnabled = !(i == (int)sceneID - 1);			
		}
		
		SetChapterBossName();
		ShowIconSelectedChapter((int)sceneID - 1);
		
		if (!gameObject.activeInHierarchy)
			gameObject.SetActive(true);
		
		// Runs after the buttons are filled, since SetMapsPos counts them by activeSelf.
		SetMapsPos();
		
		if(objView.activeInHierarchy == false)
			objView.SetActive(true);
		
		ShowBG(sceneID);

		// Passes isCheckRightOn false, so a post-clear map is only centred and is not consumed.
		SetAutoPos(sceneID);

		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_StoryMode, false);
	}

	/// <summary>
	/// Spring on the scroll view: fetched in Show and added on demand by CenterOn and RightOn.
	/// </summary>
	SpringPanel springPanel;
	/// <summary>
	/// The only call in this class that passes isCheckRightOn true, so the post-clear map is
	/// right-aligned and cleared.
	/// </summary>
	void ProcessAfterPanelStretch()
	{
		// 슬라이드 창 오픈 애니메이션이 동작하므로,
		SetAutoPos(eSelectScene, true);
	}

	/// <summary>
	/// Chapter on show; Show compares against it to decide whether to stop the spring.
	/// </summary>
	DefineNGCGamePlay.SCENE_ID eSelectScene;
	/// <summary>
	/// For scenes 1 to 4, sets each boss label to the name of an icon-4 map. If several exist, the
	/// last one wins; if none exists, the label keeps its old text.
	/// </summary>
	void SetChapterBossName()
	{
		for (int i = 1; i < 5; i++)
		{
			NGCMap[] NGCMaps = NGCMapMgr.Instance.GetStoryMapList((DefineNGCGamePlay.SCENE_ID)i);

			for (int j = 0; j < NGCMaps.Length; j++)
			{
				if (NGCMaps[j].MapIconID == 4) // 보스전
				{
					labelSceneBossName[i - 1].text =
						SolriRel.FLLocalizeMgr.Instance.Find(NGCMaps[j].MapNameTextID);
				}
			}
		}
	}

	/// <summary>
	/// Opens the chapter (SubType) of the post-clear map, or else of the selected story map.
	/// </summary>
	public void ShowSelectMap()
	{
		NGCMap map = null;
		if (NGCMapMgr.Instance.LastOpenMapAfterStageClear != null)
			map = NGCMapMgr.Instance.LastOpenMapAfterStageClear;
		else
			map = NGCMapMgr.Instance.GetSelStoryMap();

		Show( (DefineNGCGamePlay.SCENE_ID)map.SubType );
	}

	/// <summary>
	/// Hides every chapter marker, then shows the one at selectedIndex, which must be in range.
	/// </summary>
	public void ShowIconSelectedChapter(int selectedIndex)
	{
		for (int i = 0; i < spChaIconSelChapter.Length; i++)
		{
			spChaIconSelChapter[i].gameObject.SetActive(false);
		}
		
		spChaIconSelChapter[selectedIndex].gameObject.SetActive(true);
	}

	public void BN_Scene_1 ()
	{
		Show(DefineNGCGamePlay.SCENE_ID.SCENE_1);
		BN_CloseChapterView();
	}

	public void BN_Scene_2()
	{
		Show(DefineNGCGamePlay.SCENE_ID.SCENE_2);
		BN_CloseChapterView();
	}

	public void BN_Scene_3()
	{
		Show(DefineNGCGamePlay.SCENE_ID.SCENE_3);
		BN_CloseChapterView();
	}

	public void BN_Scene_4()
	{
		Show(DefineNGCGamePlay.SCENE_ID.SCENE_LIMIT);
		BN_CloseChapterView();
	}

	/// <summary>
	/// Releases the loader's reference on the shared background texture before requesting the
	/// chapter's texture. Its name is "MODE_STORY" plus the scene value, so a value of 2 gives
	/// "MODE_STORY2". The fade action gets both the load callback and that name as its default.
	/// </summary>
	private void ShowBG(DefineNGCGamePlay.SCENE_ID sceneID)
	{
		LobbyMgr.root.Texture_Loader_StoryModeBG.Remove_UITexture_Reference(LobbyMgr.root.UI_BattleMode.m_texChangeBG);

		string defaultTextureName = string.Format("MODE_STORY{0}", (int)sceneID);
		ComNGCApp.root.LobbyBGTextureMgr.SetLobbyStoryModeBGTexture(defaultTextureName, LobbyMgr.root.UI_BattleMode.m_texChangeBG, UIStoryModeBGFadeAction.LoadEndCBFunc);
        UIStoryModeBGFadeAction.SetDefaultFileName(defaultTextureName);
    }

	public void BN_Tutorial()
	{
		TutorialMgr.Instance.RepeatInGameTutorial();
		TutorialMgr.Instance.startInGameTutorial();
		NGCInGameStoryModeMgr.Instance.StartTutorial();
	}

	/// <summary>
	/// Calls OnDisable directly to hide objView behind the chapter picker. BN_CloseChapterView
	/// calls OnEnable to restore it, while the component's own enabled state does not change.
	/// </summary>
	public void BN_SelectChapter()
	{
		objSelChapterView.SetActive(true);
		OnDisable();
	}
	
	public void BN_CloseChapterView()
	{
		objSelChapterView.SetActive(false);
		OnEnable();
	}
	
	public void BN_Close()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// objView follows this panel: it is shown on enable and hidden on disable, with a null check
	/// on the way out.
	/// </summary>
	void OnEnable()
	{
		if (!objView.activeInHierarchy)
			objView.SetActive(true);
	}
	
	void OnDisable()
	{
		if (objView != null)
		{
			objView.SetActive(false);
		}
	}	
}
