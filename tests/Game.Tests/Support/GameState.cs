using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

// Test support: the game's state as a fresh start leaves it. The game keeps its data in lazily made
// singletons and in its screens' static roots; a test sets up what it reads, and this takes away
// what an earlier test left (called from GameWeb.Start).
public static class GameState
{
	const BindingFlags Static = BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
	const BindingFlags Inst = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

	// Singletons that hold game data and subscribe to no static event: the next Instance makes a new one.
	static readonly Type[] s_Singletons =
	{
		typeof(NGCDataMgr), typeof(NGCCharacterMgr), typeof(NGCGameDocument), typeof(QuestMgr), typeof(NGCMapMgr),
		typeof(NGCCardBTMgr), typeof(NGCPvPMgr), typeof(NGCErrorCodeMgr), typeof(NGCChatMgr), typeof(NGCFriendMgr), typeof(TutorialMgr), typeof(NPAccountMgr), typeof(GameScenarioMgr),
		typeof(NGCDataMgr).Assembly.GetType("NGCBackBtnMgr"),
	};

	public static void Reset()
	{
		DBCardDictionary.Instance.destroy();
		foreach (Type t in s_Singletons)
			t.GetField("instance", Static).SetValue(null, null);

		// The statistics manager stays (it subscribes to the Tapjoy events once): its placement queue empties.
		NGCStatisticsMgr stats = NGCStatisticsMgr.Instance;
		Set(stats, "m_bShowPlacement", false);
		Set(stats, "m_funcPlacementClose", null);
		Set(stats, "m_placement", null);
		IList queue = (IList)typeof(NGCStatisticsMgr).GetField("m_listPlacement", Inst).GetValue(stats);
		if (queue != null) queue.Clear();

		// The screens' static roots (ComNGCApp.root, LobbyMgr.root, BSModalDlgMgr.root, ...): no scene is loaded.
		foreach (Type t in typeof(NGCDataMgr).Assembly.GetTypes())
		{
			if (t.IsGenericTypeDefinition) continue;
			FieldInfo root = t.GetField("root", Static | BindingFlags.DeclaredOnly);
			if (root != null && !root.IsInitOnly && !root.IsLiteral && typeof(Component).IsAssignableFrom(root.FieldType))
				root.SetValue(null, null);
		}
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, Inst).SetValue(target, value);
	}
}
