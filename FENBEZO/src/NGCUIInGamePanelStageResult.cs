/*
 * Runs the end-of-stage result panel. SetValue fills either the story or the special-map layout,
 * places the dropped items and queues animation steps into processList, each as a priority number
 * plus a callback. show sorts that queue with NGCStoryResultProcessDataComparer and starts it.
 * From then on TakeOutProcessData pops the front entry and runs it, each step calls FinishProcess
 * when its animation ends, and FinishProcess pops the next entry or, once the list is empty, runs
 * finishAllAnimations for the tutorial and auto-start follow-up. SetGameStart must run before
 * SetValue so the EXP bar has a starting value, and Update offers a manual test path through the
 * same queue.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGCUIInGamePanelStageResult : NGCUIInGamePanel
{
	private const int basePanelAni = 27;
	
	/// <summary>
	/// Returned by getStarAnimationIndex when no new star should animate; playStarTimeSchedule then
	/// skips straight to the next step.
	/// </summary>
	private const int finishStarAni = -1;
	private const int firstStarAni = 0;
	private const int secondStarAni = 1;
	private const int thirdSrarAni = 2;
	/// <summary>
	/// Timeline id under which getItemAnimation is readied and played through TimeSchedulerMgr.
	/// </summary>
	private const int getItemsAni = 3;
	
	/// <summary>
	/// Set in OnInitializeBeforeActive and cleared in OnDestroy.
	/// </summary>
	public static NGCUIInGamePanelStageResult root;
	
	public GameObject m_RootStoryModeUI;
	public GameObject m_RootSpecialModeUI;
	
	//--------------------------------------------------
	public GameObject[] m_StarAnimation;
	public GameObject getItemAnimation;	// 아이템 습득 및 획득할 아이템이 없을 때 팝업 등 보여주기 - fix
	//--------------------------------------------------
    public NGCUIInGameStageResultSub m_LevelupAndQuest;
    //--------------------------------------------------
	public UILabel m_ClearTimeFont;
	public UILabel m_ClearExpFont;
	//--------------------------------------------------
	public Transform itemLayoutRoot;
	public NGCUIGetItem[] itemLayout;
    public NGCUIRewardItemPosList itemPosList;
    //--------------------------------------------------
    public NGCProgressBarAction progressBarAction;
    //--------------------------------------------------
	public GameObject m_GoToNextMap;
	public GameObject m_NotToBeNextMap;	//현재 맵이 마지막 맵일때 보여줘야 한다.
		
	public UILabel laSpecialModeMapName;
	public UILabel laSpecialModeKillMonster;
	public UILabel laSpecialModeTotalGold;
	public UILabel laSpecialModeNoGetItems; 	//전리품으로 얻은 물품이 없습니다.

	/// <summary>
	/// storedStarCnt is set by readyStarTimeSchedule and resultStarCnt by SetValue;
	/// getStarAnimationIndex compares the two.
	/// </summary>
	private int storedStarCnt;
	private int resultStarCnt;
	
	// 랜덤한 순서가 아닌 테스트하고자 하는 순서대로 리스트를 짜서 결과창을 띄우고 싶을 때?
	public bool TestProcess = false;
	
	/// <summary>
	/// Result steps waiting to play; entries are consumed from index 0 only.
	/// </summary>
	List<NGCStoryResultProcessData> processList = new List<NGCStoryResultProcessData>();
	
	public override bool OnInitializeBeforeActive ()
	{
		root = this;
		return true;
	}
	
	public override bool OnInitializeAfterActive ()
	{
		return base.OnInitializeAfterActive ();
	}
	
	void OnDestroy ()
	{
		root = null;
	}
	
    public override void SetActive(bool isActive)
    {
        // The level and quest sub-panel is activated even when the panel itself is being hidden.
        m_LevelupAndQuest.gameObject.SetActive(true);

        base.SetActive(isActive);
    }

	// 게임 시작시
	public void SetGameStart()
	{
		// Records the level and the EXP to next level at game start, so the bar can later animate
		// from these values to the after-clear values set in SetValue.
		progressBarAction.SetRegisteredData(new ExpData(NGCCharacterMgr.Instance.ChaInfo.Level, NGCCharacterMgr.Instance.ChaInfo.GetExpAmountNextLevelUp()));
	}

	//스테이지 종료 결과 창
	public void SetValue(NGCInGameStoryModeResultValue resultValue_, DefineNGCGamePlay.MAP_TYPE mapType_, int webClearExp)
	{
		// 스토리 일때
		if (mapType_ == DefineNGCGamePlay.MAP_TYPE.STORY)
		{
            progressBarAction.SetChangeData(new ExpData(NGCCharacterMgr.Instance.ChaInfo.Level, NGCCharacterMgr.Instance.ChaInfo.GetExpAmountNextLevelUp()));
			// 스토리 결과창만 띄운다.
			m_RootStoryModeUI.SetActive(true);
			m_RootSpecialModeUI.SetActive(false);
			
			// 스토리 모드 런! -
			m_ClearTimeFont.text = string.Format("{0} {1}", SolriRel.FLLocalizeMgr.Instance.Find((int) eTextLocalize_ID.TEXTLOCALIZE_ID_INGAME_CLEAR_TIME), resultValue_.m_ClearTime);
			
			// Earned EXP shown is the web total minus the character's previous EXP; for example,
			// 1500 - 1200 displays 300.
			m_ClearExpFont.text = string.Format("{0}{1}", SolriRel.FLLocalizeMgr.Instance.Find((int) eTextLocalize_ID.TEXTLOCALIZE_ID_INGAME_RESULT_TOTAL_GET_EXP), webClearExp - NGCCharacterMgr.Instance.ChaInfo.PrevExp);
			
			resultStarCnt = resultValue_.m_StarCnt;
			
			// 스토리 아이템 뿌림
			itemLayoutRoot.localPosition = new Vector3(1.146977f, -121.2975f, 0.0f);
			
			// These calls only queue steps; nothing plays until show sorts processList and starts
			// it.
			TaskUIProgressBar ();
	        TaskUIStar();
	        TaskUIGetItems();
	        SetItems(resultValue_, true, mapType_);
	        
	    }
	    // 특수맵일때
	    else if (mapType_ == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
	    {
	        m_RootStoryModeUI.SetActive(false);
			m_RootSpecialModeUI.SetActive(true);
			
			// 아이템 뿌림
			itemLayoutRoot.localPosition = new Vector3(1.146977f, -76.39f, 0.0f);
			
			laSpecialModeTotalGold.gameObject.SetActive(false);
			laSpecialModeKillMonster.text = string.Format("{0}/{1}", MonsterCounterMgr.Instance.DieCnt, MonsterCounterMgr.Instance.TotalCnt);
	      	laSpecialModeMapName.text = SolriRel.FLLocalizeMgr.Instance.Find(NGCMapMgr.Instance.GetSelMap().DBMap.MapNameTextID);
	      	// 스페셜 모드 런! -
			
			if (resultValue_.m_MonDropItems.Count == 0 && resultValue_.m_MonDropGold == 0)
			{
				laSpecialModeNoGetItems.gameObject.SetActive(true);	
			}
			else
			{
				laSpecialModeNoGetItems.gameObject.SetActive(false);
			}
			
	      	TaskUIGetItems();
	      	SetItems(resultValue_, true, mapType_);
	    }
	    
	    // Runs for every map type and picks either the next-map button or the last-map notice.
	    NGCMap NextMap = NGCMapMgr.Instance.GetNextStoryMap(NGCMapMgr.Instance.SelMapID);
	    if (NextMap == null)
	    {
	      m_GoToNextMap.SetActive(false);
	      m_NotToBeNextMap.SetActive(true);
	    }
	    else
	    {
	      m_GoToNextMap.SetActive(true);
	      m_NotToBeNextMap.SetActive(false);
	    }
	    
	}
	
	private void SetItems(NGCInGameStoryModeResultValue resultValue_, bool isDrawCnt, DefineNGCGamePlay.MAP_TYPE mapType)
	{
		int itemCount = resultValue_.m_MonDropItems.Count;
		// The clamp only limits how many positions are requested; for example, 7 drops with 5
		// slots asks for 5 positions and fills slots 0 to 4.
		if (itemCount > itemLayout.Length) itemCount = itemLayout.Length;
		
		Vector3[] positions = itemPosList.GetPosition(itemCount);
	  	for (int i=0; i < itemLayout.Length; i++)
	  	{
	  		if (i < resultValue_.m_MonDropItems.Count)
	  		{
	  			// A null position list leaves the slot at its existing local position.
	  			if (positions != null)
	  				itemLayout[i].transform.localPosition = positions[i];
	  			itemLayout[i].gameObject.SetActive(true);
	  			itemLayout[i].SetValue(resultValue_.m_MonDropItems[i], isDrawCnt, mapType);
	  			
	  			// While the tutorial manager is ready, each shown item's ID is reported to it as
	  			// an event.
	  			if (TutorialMgr.Instance.IsReadyMgr) {
	  				TutorialMgr.Instance.recvEvent(resultValue_.m_MonDropItems[i].WebDBItemVo.ItemID, 0);
	  			}
	  		}
	  		else
	  		{
	  			itemLayout[i].gameObject.SetActive(false);
	  		}
		}
	}
	
	private void SpecialModeNoGetItems()
	{
	}
	
	string convertMinToSec(int min_)
	{
		// Integer division, so 125 gives "2".
		return "" + min_ / 60;
	}
	
	int getStarAnimationIndex()
	{
      int resultIdx = -1;
      // Equal counts mean no new star and give -1. For example, stored 1 with result 3 gives index
      // 2, and a result of 0 against any other stored count also gives -1.
      if (resultStarCnt != storedStarCnt)
      {
          resultIdx = resultStarCnt - 1;
      }
      
      return resultIdx;
	}

    public void show()
    {
        // The sort has to come before the first pop, because TakeOutProcessData always takes index
        // 0.
        processList.Sort(new NGCStoryResultProcessDataComparer());
      
        TakeOutProcessData(null);
        NGCUIInGamePanelPlay.root.gameObject.SetActive(false);
    }

    public void readyStarTimeSchedule(int starCnt_)
    {
      // Only 0 to 3 stars are accepted, and the count also indexes m_StarAnimation.
      if (starCnt_ < 0 || starCnt_ > 3) return;

      storedStarCnt = starCnt_;

      TimeSchedulerMgr.Instance.readyTimeScheduler(starCnt_, m_StarAnimation[starCnt_], this.transform);

    }

    public void playStarTimeSchedule(int starCnt_)
    {
      if (starCnt_ == finishStarAni)
      {
          FinishProcess(null);
          return;
      }
      
      // FinishProcess is passed as the end callback, so the queue moves on when the star timeline
      // ends.
      TimeSchedulerMgr.Instance.playTimeScheduler(starCnt_, m_StarAnimation[starCnt_], this.transform, null, FinishProcess);

    }

    private void finishAllAnimations()
    {
        TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.InGame_Result;
        
        //자동시작맵에서 왔으면 팝업.
        NGCInGameStoryModeMgr.Instance.checkAutoStartEnabled();

        // Only the first tutorial matched in this chain receives its clear event.
        if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_1) == true)
        {
            TutorialMgr.Instance.recvEvent( (int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_1, 0 );
        }
        else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_2) == true)
        {
            TutorialMgr.Instance.recvEvent( (int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_2, 0 );
        }
        else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_3) == true)
        {
            TutorialMgr.Instance.recvEvent( (int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_3, 0 );
        }
        else if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_11) == true)
        {
            TutorialMgr.Instance.recvEvent( (int)DefineTutorial.TUTORIAL_ID.TYPE2_CLEAR_STORYMODE_MAP_11, 0 );
        }
    }
    
  	//1. 프로그레스바
    public void TaskUIProgressBar()
    {
      // The no-argument overload queues its object-argument overload, which the delegate type
      // selects; the number is the priority the comparer sorts on.
      processList.Add(new NGCStoryResultProcessData(1, TaskUIProgressBar));
    }

    public void TaskUIStar()
    {
      processList.Add(new NGCStoryResultProcessData(2, TaskUIStar));
    }
    
    //3. 아이템
    public void TaskUIGetItems()
    {
        // The item timeline is readied here, when the step is queued, and played later by the
        // object-argument overload.
        TimeSchedulerMgr.Instance.readyTimeScheduler(getItemsAni, getItemAnimation, this.transform);
        processList.Add(new NGCStoryResultProcessData(3, TaskUIGetItems));
    }

    public void TaskUIQuestComplete()
    {
      processList.Add(new NGCStoryResultProcessData(4, TaskUIQuestComplete));
    }

    private void TaskUIProgressBar(object arg){
      progressBarAction.Play(FinishProcess);
    }

    private void TaskUIStar(object arg)
    {
      playStarTimeSchedule( getStarAnimationIndex());
    }
    
    public void TaskUIGetItems(object arg)
    {
        TimeSchedulerMgr.Instance.playTimeScheduler(getItemsAni, getItemAnimation, this.transform, null, FinishProcess);
    }

    private void TaskUIQuestComplete(object arg)
    {
      // The panel is shown without waiting for it to close, so the chain continues at once.
      BSModalDlgMgr.root.questCompletePanel.Show();

      FinishProcess(null);

    }
    
    public void TaskUILevelUP(object arg)
    {
    	// Skill points come from the level table row for the character's class and current level;
    	// FinishProcess resumes the queue when the block ends.
    	m_LevelupAndQuest.setLevelBlock(NGCCharacterMgr.Instance.ChaInfo.Level,
    									NGCDataMgr.Instance.DBNLevelListB.Get(new DBLevel (NGCCharacterMgr.Instance.ChaInfo.Class, NGCCharacterMgr.Instance.ChaInfo.Level), new DBLevelComparer ()).AddSkillPoint,
    									FinishProcess);
    }
    
    //결과창 보이고, 각 기능 테스트 버튼을 누르면 단계별로 보여지는데
    //이 처리   순서
    private void TakeOutProcessData(object arg)
    {
      //processList 가 없고, 혹은 끝났다. 
      if (processList == null || processList.Count == 0)
      {
        // With nothing queued, FinishProcess sees an empty list and runs finishAllAnimations.
        FinishProcess(arg);
        return;
      }
      
      //우선순위인 0번째 인덱스의 데이터를 가져온 후 프로세스 데이타리스트에서 삭제한다.
      int index = 0;
      NGCStoryResultProcessData a_data = processList[index];
      // The entry is removed before its callback runs, so a step that finishes at once and calls
      // FinishProcess pops the next entry instead of repeating itself.
      processList.RemoveAt(index);
      
      //가져온 우선순위 데이터를 실행시킨다.
      if (a_data != null)
      {
        a_data.cbFunc(arg);
      }
      //데이터가 없다면 다음 프로세스로 이동한다. 뻑 방지용
      else
      {
        // A null entry is skipped and the chain keeps going.
        FinishProcess(arg);
      }
      
    }
    
    //프로세서들이 끝나면 다음 데이터를 가져와 진행한다.
    // 실행 가능한 데이터가 없으면 마무리 한다.
    private void FinishProcess(object arg)
    {
      //진행하지못한 데이터가 있는지 체크
      if (processList.Count > 0)
      {
        // TakeOutProcessData and FinishProcess call each other until the list is empty, and
        // finishAllAnimations runs at that point.
        TakeOutProcessData(arg);
      }
      else {
      	finishAllAnimations();
      }
      
    }
    
    private void TestTaskUIStar(object arg)
    {
      playStarTimeSchedule(1);
    }

    public void TestTaskUILevelUP(int level)
    {
      m_LevelupAndQuest.setLevelBlock(level, 1, FinishProcess);
    }

    private void TestTaskUIQuestComplete(object arg)
    {
      m_LevelupAndQuest.setQuestBlock(new int[0], FinishProcess);
    }
    
    void Update()
    {
    	//랜덤한 순서로 보여주는것이 결과창에서 정해진 순서인데 테스트 목적으로 원하는 단계를 보여주고 싶을 때
    	//씬이 켜질때 처리 등록 프로그레스바, 스타, 레벨업, 퀘스트 순서로 결과창이 연출된다.
    	//TestProcess 변수의 용도는 처리 테스트 목적
      	if (TestProcess)
      	{
        	// Reset first so that each toggle runs the test exactly once.
        	TestProcess = false;
        	
        	TimeSchedulerMgr.Instance.readyTimeScheduler(getItemsAni, getItemAnimation, this.transform);
        	// Sets root just as normal activation does.
        	OnInitializeBeforeActive();
        	
        	processList.Clear();
        	
        	//내가 원하는 프로그래스바 값
        	progressBarAction.SetRegisteredData(new ExpData(1, 0.0f));
        	
        	//실행하고 싶은 단계 
        	progressBarAction.SetChangeData(new ExpData(2, 0.3f));
        	// Entries are added out of priority order; the sort below, not insertion order,
        	// decides the playback order.
        	processList.Add(new NGCStoryResultProcessData(2, TestTaskUIStar));					//스타
        	processList.Add(new NGCStoryResultProcessData(4, TestTaskUIQuestComplete));			//퀘스트
        	processList.Add(new NGCStoryResultProcessData(3, TaskUIGetItems));					//아이템
        	processList.Add(new NGCStoryResultProcessData(1, TaskUIProgressBar));				//프로그래스바
        	
        	//보여지는 순서는 프로그래스바, 스타, 레벨업, 퀘스트 순서로 하고
        	//만약 스타 연출을 안하고 싶다면, 리스트에서 제거만 하면된다.
        	
        	//연출은 스타 연출을 해야겠다 생각되면 추가해주고, 
        	//필요없다고 생각 되면 그 호출로직 지우면되는 형태
        	
        	//우선 순위에 맞게 정렬
        	processList.Sort(new NGCStoryResultProcessDataComparer());
        	
        	TakeOutProcessData(null);
      	}
    }
    
    // 종료
    void ExitGame()
	{
		// Asks for confirmation; OK routes to ExitGameProcess.
		BSModalDlgMgr.root.ShowDlg((int)eTextLocalize_ID.TEXTLOCALIZE_ID_MSGBOX_EXIT_GAME
															, BSModalDlgMgr.TYPE.OKCANCEL
															, new BSModalDlgMgr.DelegateFunc(ExitGameProcess)
															, null
															, (int) eTextLocalize_ID.TEXTLOCALIZE_ID_OK
															, (int) eTextLocalize_ID.TEXTLOCALIZE_ID_CANCEL);
	}
	
	void ExitGameProcess()
	{
      // Exit is handed to the in-game manager as an RMUIEExitGame message.
      NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEExitGame");
	}
	
}
