using System.Collections.Generic;
using UnityEngine;
using Xunit;

// TutorialMgr: the tutorial data (TutorialGroup components of the SystemData_Tutorial prefab) and the
// tutorial UI prefab are handed over by NGCResPEComTutorialData; ComNGCApp.Tick calls UpdateTutorial,
// which starts the first uncleared group whose location and conditions match; the game then moves it on
// step by step with recvEvent (button clicks, in-game messages), and a finished group counts as cleared.
public class TutorialMgrTests
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// The tutorial UI prefab with the widgets UITutorialMgr.Reset touches.
	static GameObject MakeUIPrefab()
	{
		GameObject root = new GameObject("UITutorialMgr");
		UITutorialMgr ui = root.AddComponent<UITutorialMgr>();

		ui.TextWindows = new UI_TextWindow[4];
		for (int i = 0; i < ui.TextWindows.Length; i++)
		{
			GameObject window = Child(root, "TextWindow" + i);
			Child(window, "Label").AddComponent<UILabel>();
			Child(window, "BG").AddComponent<UISprite>();
			ui.TextWindows[i] = window.AddComponent<UI_TextWindow>();
			ui.TextWindows[i].m_SpeechEndArrow = Child(window, "Arrow");
		}
		ui.TextSpeaker = new GameObject[1];
		ui.HighLight = new GameObject[3];
		for (int i = 0; i < ui.HighLight.Length; i++)
		{
			ui.HighLight[i] = Child(root, "HighLight" + i);
			ui.HighLight[i].AddComponent<UISprite>();
		}
		return root;
	}

	static TutorialObject Step(int id, DefineTutorial.EVENT_TYPE eventType)
	{
		TutorialObject step = new TutorialObject();
		step.id = id;
		step.productionData[0].type = DefineTutorial.ACTION_TYPE.ANIMATION;
		step.nextEventData.type = eventType;
		step.nextEventData.eventProcess = DefineTutorial.EVENT_PROCESS.SKIP;
		return step;
	}

	static List<TOConditionData> Condition(DefineTutorial.CONDITION_TYPE type, int value)
	{
		TOConditionData condition = new TOConditionData();
		condition.type = type;
		condition.intValue = value;
		return new List<TOConditionData> { condition };
	}

	static TutorialGroup Group(GameObject data, int tutorialNo, DefineTutorial.DATA_LOCATION location, params TutorialObject[] steps)
	{
		TutorialGroup group = Child(data, "Group" + tutorialNo).AddComponent<TutorialGroup>();
		group.tutorialNo = tutorialNo;
		group.groupIdx = 1;
		group.MakeID();
		group.isLast = true;
		group.location = location;
		group.conditionData = new List<TOConditionData> { new TOConditionData() };
		group.toData = new List<TutorialObject>(steps);
		return group;
	}

	static void Load(GameObject data)
	{
		TutorialMgr.Instance.init();
		TutorialMgr.Instance.LoadUITutorialMgrInMemory(MakeUIPrefab());
		TutorialMgr.Instance.LoadTutorialDataListGOMemory(data);
	}

	[Fact]
	public void Group_StartsAtItsLocation_AdvancesOnItsStepEvents_AndEndsCleared()
	{
		GameObject data = new GameObject("SystemData_Tutorial");
		Group(data, 12, DefineTutorial.DATA_LOCATION.Lobby,
			Step(12000200, DefineTutorial.EVENT_TYPE.BUTTON_CLICK),
			Step(12000300, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		Load(data);
		Assert.True(TutorialMgr.Instance.IsReadyMgr);

		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Summon, true);
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(-1, TutorialMgr.Instance.ActiveTutorialNo);

		TutorialMgr.Instance.ResetLocationStackRoot(DefineTutorial.DATA_LOCATION.Lobby);
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(12, TutorialMgr.Instance.ActiveTutorialNo);
		Assert.True(TutorialMgr.Instance.IsMatchPlayingTutorialID(12000200));

		// An event of another step does not move it on.
		TutorialMgr.Instance.recvEvent(12000300, 0);
		Assert.True(TutorialMgr.Instance.IsMatchPlayingTutorialID(12000200));

		TutorialMgr.Instance.recvEvent(12000200, 0);
		Assert.True(TutorialMgr.Instance.IsMatchPlayingTutorialID(12000300));
		Assert.False(TutorialMgr.Instance.CheckClearBaseTutorialNo(12));

		TutorialMgr.Instance.recvEvent(12000300, 0);
		Assert.Equal(-1, TutorialMgr.Instance.ActiveTutorialNo);
		Assert.True(TutorialMgr.Instance.CheckClearBaseTutorialNo(12));
		Assert.True(TutorialMgr.Instance.checkClearSetState(12));

		// A cleared group does not start again.
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(-1, TutorialMgr.Instance.ActiveTutorialNo);
	}

	[Fact]
	public void Group_WithTutorialClearCondition_WaitsForTheOtherGroup()
	{
		GameObject data = new GameObject("SystemData_Tutorial");
		TutorialGroup later = Group(data, 22, DefineTutorial.DATA_LOCATION.Lobby,
			Step(22000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		later.conditionData = Condition(DefineTutorial.CONDITION_TYPE.TUTORIAL_CLEAR, 21);
		Group(data, 21, DefineTutorial.DATA_LOCATION.Lobby_Inven,
			Step(21000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		Load(data);

		TutorialMgr.Instance.ResetLocationStackRoot(DefineTutorial.DATA_LOCATION.Lobby);
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(-1, TutorialMgr.Instance.ActiveTutorialNo);

		// The inventory opens over the lobby: its group runs; closing it brings the lobby back.
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Inven);
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(21, TutorialMgr.Instance.ActiveTutorialNo);
		TutorialMgr.Instance.recvEvent(21000200, 0);
		TutorialMgr.Instance.PopLocation();
		Assert.Equal(DefineTutorial.DATA_LOCATION.Lobby, TutorialMgr.Instance.Location);

		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(22, TutorialMgr.Instance.ActiveTutorialNo);
	}

	[Fact]
	public void SkipCurrentTutorial_ClearsUpToTheChapterSkipNumber()
	{
		GameObject data = new GameObject("SystemData_Tutorial");
		TutorialGroup first = Group(data, 31, DefineTutorial.DATA_LOCATION.Lobby,
			Step(31000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE),
			Step(31000300, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		first.chapterSkipMaxTutorialNo = 33;
		Group(data, 32, DefineTutorial.DATA_LOCATION.Lobby, Step(32000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		Group(data, 33, DefineTutorial.DATA_LOCATION.Lobby, Step(33000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		Group(data, 41, DefineTutorial.DATA_LOCATION.Lobby, Step(41000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		Load(data);

		TutorialMgr.Instance.ResetLocationStackRoot(DefineTutorial.DATA_LOCATION.Lobby);
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(31, TutorialMgr.Instance.ActiveTutorialNo);
		Assert.True(TutorialMgr.Instance.BackButtonSkipActiveTutorial());

		TutorialMgr.Instance.SkipCurrentTutorial();
		Assert.Equal(-1, TutorialMgr.Instance.ActiveTutorialNo);
		Assert.True(TutorialMgr.Instance.CheckClearBaseTutorialNo(33));

		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(41, TutorialMgr.Instance.ActiveTutorialNo);
	}

	// ENCHANT_WEAPON_LEVEL: the group waits until the worn weapon is enchanted at least to the value.
	[Fact]
	public void Group_WithEnchantWeaponCondition_StartsOnceTheWeaponReachesTheLevel()
	{
		Lobby.Start();
		GameObject data = new GameObject("SystemData_Tutorial");
		TutorialGroup group = Group(data, 51, DefineTutorial.DATA_LOCATION.Lobby,
			Step(51000200, DefineTutorial.EVENT_TYPE.RECEIVE_MESSAGE));
		group.conditionData = Condition(DefineTutorial.CONDITION_TYPE.ENCHANT_WEAPON_LEVEL, 2);
		Load(data);

		DBEquipment row = new DBEquipment { ItemID = 3001, ItemType = 3, Grade = 1, StarGrade = 1, RequiredClass = 1 };
		NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON,
			new NGCItemWeapon(new NGCWCFWebAPIUserWeaponVo { ID = 3001, ItemUID = "w-plain", Enchant = 0, options = new NGCWCFWebAddOption[0] }, row));
		TutorialMgr.Instance.ResetLocationStackRoot(DefineTutorial.DATA_LOCATION.Lobby);
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(-1, TutorialMgr.Instance.ActiveTutorialNo);

		NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON,
			new NGCItemWeapon(new NGCWCFWebAPIUserWeaponVo { ID = 3001, ItemUID = "w-plus3", Enchant = 3, options = new NGCWCFWebAddOption[0] }, row));
		TutorialMgr.Instance.UpdateTutorial();
		Assert.Equal(51, TutorialMgr.Instance.ActiveTutorialNo);
	}
}
