using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Lobby jobs on the character (skills, name and greeting): each screen's entry sends its request
// through NGCWCFWebMgr to the loopback web API; the reply's effect is read off the game's state
// and the lobby's widgets.
public class CharacterJobsTests
{
	[Fact]
	public void CharacterInfo_ChangeComment_SendsCommentAndReplySetsCommentAndGold()
	{
		Lobby.Start();
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Min = 1;
		NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterComment_Max = 40;
		GameWeb.Replies["CharacterCommentChange"] = req => "{\"ErrorCode\":0,\"Gold\":4321}";
		UI_ChangeChaInfo screen = Lobby.Screen<UI_ChangeChaInfo>();
		screen.inputComment.value = "hello all";

		// The confirm dialog's OK runs ChangeComment.
		Lobby.Call(screen, "ChangeComment");

		Assert.True(GameWeb.RunUntil(() => NGCCharacterMgr.Instance.Gold == 4321));
		Assert.Equal("hello all", GameWeb.LastRequest("CharacterCommentChange").Value.GetProperty("Comment").GetString());
		Assert.Equal("hello all", NGCCharacterMgr.Instance.ChaInfo.Comment);
		Assert.Contains("4,321", Lobby.Field<UILabel>(LobbyMgr.root.UI_Main, "m_laGold").text);
		Lobby.AssertNoErrors();
	}
}

// Test support: the lobby as its prefabs hold it, for the jobs' replies to land on. Each screen
// component gets its inspector-wired widgets (UILabel, UISprite, GameObject, ... fields) as fresh
// objects; no game logic runs here.
static class Lobby
{
	public static readonly List<string> Errors = new List<string>();
	static bool s_Hooked;

	public static void Start()
	{
		GameWeb.Start();
		Errors.Clear();
		if (!s_Hooked)
		{
			Application.logMessageReceived += (cond, trace, type) =>
			{
				if (type == LogType.Exception || type == LogType.Error) Errors.Add(cond + "\n" + trace);
			};
			s_Hooked = true;
		}
		if (!NGCDataMgr.Instance.IsInit) NGCDataMgr.Instance.Initialize();
		if (NGCDataMgr.Instance.DataVar == null)
			typeof(NGCDataMgr).GetField("dataVar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCDataMgr.Instance, new NGCDataVariable());

		GameObject appGo = new GameObject("app");
		appGo.SetActive(false);
		ComNGCApp.root = appGo.AddComponent<ComNGCApp>();
		BSModalDlgMgr.root = Build<BSModalDlgMgr>("modal");
		BSModalDlgPanel dlg = Build<BSModalDlgPanel>("BSModalDlgPanel");
		BSModalDlgMgr.root.m_EntityArray = new UI_BaseEntity[] { dlg };
		Call(BSModalDlgMgr.root, "init");
		LobbyMgr.root = Build<LobbyMgr>("lobby");

		NGCCharacterMgr.Instance.SetGold(0);
		typeof(NGCCharacterMgr).GetField("chaInfo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(NGCCharacterMgr.Instance, new NGCChaInfo());
	}

	// The screen LobbyMgr holds of that type.
	public static T Screen<T>() where T : Component
	{
		foreach (FieldInfo f in typeof(LobbyMgr).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(T)) return (T)f.GetValue(LobbyMgr.root);
		throw new InvalidOperationException(typeof(T).Name);
	}

	public static object Call(object target, string method, params object[] args)
	{
		return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
	}

	public static T Field<T>(object target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(target);
		}
		throw new MissingFieldException(name);
	}

	public static void AssertNoErrors()
	{
		Assert.True(Errors.Count == 0, string.Join("\n----\n", Errors));
	}

	// A GameObject with T on it, its inspector references filled as a prefab would hold them.
	public static T Build<T>(string name) where T : Component
	{
		return (T)Build(typeof(T), name, 3);
	}

	static Component Build(Type type, string name, int depth)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		Component c = go.AddComponent(type);
		Wire(c, depth);
		return c;
	}

	static void Wire(Component c, int depth)
	{
		for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
		{
			if (t.Assembly != typeof(LobbyMgr).Assembly) break;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
				if (f.GetValue(c) != null && !(f.GetValue(c) is Array a0 && a0.Length == 0)) continue;
				object made = Make(f.FieldType, f.Name, depth, c.transform);
				if (made != null) f.SetValue(c, made);
			}
		}
	}

	static object Make(Type type, string name, int depth, Transform parent)
	{
		if (type == typeof(GameObject))
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go;
		}
		if (type == typeof(Transform))
		{
			GameObject go = new GameObject(name);
			go.transform.parent = parent;
			return go.transform;
		}
		if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
		{
			if (depth <= 0 && type.Assembly == typeof(LobbyMgr).Assembly) return null;
			Component c = Build(type, name, depth - 1);
			c.transform.parent = parent;
			return c;
		}
		return null;
	}
}
