// The program's start: does Unity's part of starting the game and no more. It builds the bootstrap scene as the
// game's code implies it (its objects, their scripts, named by class as a scene file names them, and the scripts'
// inspector values, set by field name as Unity's scene loader sets them), wakes the objects in Unity's order
// (ComNGCApp first), then runs the Unity stand-in's frame loop until Application.Quit or a frame limit.
// Settings (environment variables; the game's fixed addresses are never used):
//   GAME_SERVER_URL     the web API: DefineSystem.SERVER_URL_* and SERVER_ERROR_URL_*  (default http://127.0.0.1:20011/v1/)
//   GAME_CDN_URL        the patch CDN: DefineSystem.CDN_URL_ROOT_* and ASSET_DOWNLOAD_URL (default http://127.0.0.1:20080/root)
//   UNITY_STANDIN_ROOT  the data root of Application.dataPath/persistentDataPath  (default <temp>/unity-standin)
//   START_FRAMES        the frame limit (default 3000 frames, 100 s of game time)
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

static class Program
{
	// The bootstrap scene. ComNGCApp's object holds the scripts that ComNGCApp finds beside itself or that stay
	// with it for the whole run; the modal UI (kept by DontDestroyOnLoad) holds its child "Camera" and the panels
	// that the code looks up by tag in m_EntityArray; the system dialog and the title/patch UI have the widgets
	// their fields name; the scene object holds the first scene script, which later sets swap for theirs.
	static SceneObject[] BootstrapScene()
	{
		return new[]
		{
			new SceneObject("ComNGCApp", Scripts(
				new Script("ComNGCApp", new Fields
				{
					{ "isHttpEncryption", false },
					{ "tcpEncryption", "kDefaultEncryption" },
					{ "m_ServerType", "DEVELOP" },
					{ "useWELVIVIK", true },
					{ "useIAB", true },
					{ "useQuest", true },
					{ "useTutorial", true },
					{ "showErrorCodeOnPopup", false },
					{ "resourceLoadType", "ASSET_BUNDLE" },
					{ "cacheDataLoadType", "ASSET_BUNDLE" },
					{ "resourceFileNameList", SceneList() },
					{ "useTestCDN", false },
					{ "useEditorLanNationType", false },
					{ "lanNationType", "KR" },
					{ "marketType", "Google_Play" },
					{ "systemInfo", new Fields { { "isCreateSystemInfo", false }, { "isCreateResourceCheck", false }, { "gameTickTime", 0.1f }, { "isViewFPS", false } } },
					{ "platform", "ANDROID" },
					{ "sessionRefreshMinute", 3 },
				}),
				new Script("ComNGCBuiltInSystemText", SystemTexts()),
				new Script("ComNGCNetIFPvPRoot"),
				new Script("ComLobbySound"),
				new Script("ComNGCAntiCheatMgr"))),
			new SceneObject("BSModalDlgMgr", Scripts(
				new Script("BSModalDlgMgr", new Fields
				{
					{ "m_Depth", 50 },
					{ "m_EntityArray", new object[] { Ref("BSModalDlgMgr/BSModalDlgPanel"), Ref("BSModalDlgMgr/BSProgressPanel"),
						Ref("BSModalDlgMgr/BSModalScreenLockPanel"), Ref("BSModalDlgMgr/BSModalDlgPanelAutoRepeatTimer"),
						Ref("BSModalDlgMgr/UIQuestCompletePanel"), Ref("BSModalDlgMgr/UI_Option") } },
				})),
				new SceneObject("Camera", Scripts(new Script("Camera"), new Script("UICamera"))),
				new SceneObject("BSModalDlgPanel", Scripts(new Script("UIPanel"), new Script("BSModalDlgPanel", new Fields
					{
						{ "obBN_Ok", Ref("BSModalDlgMgr/BSModalDlgPanel/BN_Ok") }, { "obBN_Cancel", Ref("BSModalDlgMgr/BSModalDlgPanel/BN_Cancel") },
						{ "labelOk", Ref("BSModalDlgMgr/BSModalDlgPanel/BN_Ok/Label") }, { "labelCancel", Ref("BSModalDlgMgr/BSModalDlgPanel/BN_Cancel/Label") },
						{ "labelContent", Ref("BSModalDlgMgr/BSModalDlgPanel/Content") }, { "labelTitle", Ref("BSModalDlgMgr/BSModalDlgPanel/Title") },
						{ "panelMain", Ref("BSModalDlgMgr/BSModalDlgPanel") },
					})),
					Button("BN_Ok"), Button("BN_Cancel"), Label("Content"), Label("Title")),
				new SceneObject("BSProgressPanel", Scripts(new Script("UIPanel"), new Script("BSProgressPanel", new Fields
					{ { "maskGO", Ref("BSModalDlgMgr/BSProgressPanel/Mask") }, { "progressGO", Ref("BSModalDlgMgr/BSProgressPanel/Progress") } })),
					new SceneObject("Mask", Scripts(new Script("UISprite"))), new SceneObject("Progress", Scripts(new Script("UISprite")))),
				new SceneObject("BSModalScreenLockPanel", Scripts(new Script("UIPanel"), new Script("BSModalScreenLockPanel"))),
				new SceneObject("BSModalDlgPanelAutoRepeatTimer", Scripts(new Script("UIPanel"), new Script("BSModalDlgPanelAutoRepeatTimer", new Fields
					{ { "labelTimer", Ref("BSModalDlgMgr/BSModalDlgPanelAutoRepeatTimer/Timer") } })),
					Label("Timer")),
				new SceneObject("UIQuestCompletePanel", Scripts(new Script("UIPanel"), new Script("UIQuestCompletePanel", new Fields
					{ { "m_Scroll", Ref("BSModalDlgMgr/UIQuestCompletePanel/Scroll") }, { "m_Grid", Ref("BSModalDlgMgr/UIQuestCompletePanel/Scroll/Grid") } })),
					new SceneObject("Scroll", Scripts(new Script("UIScrollView")), new SceneObject("Grid", Scripts()))),
				new SceneObject("UI_Option", Scripts(new Script("UIPanel"), new Script("UI_Option")))),
			new SceneObject("BSModalSystemDlgMgr", Scripts(new Script("UIPanel"), new Script("BSModalSystemDlgMgr", new Fields
				{
					{ "objDlg", Ref("BSModalSystemDlgMgr/Dlg") },
					{ "obBN_Ok", Ref("BSModalSystemDlgMgr/Dlg/BN_Ok") }, { "obBN_Cancel", Ref("BSModalSystemDlgMgr/Dlg/BN_Cancel") },
					{ "labelOk", Ref("BSModalSystemDlgMgr/Dlg/BN_Ok/Label") }, { "labelCancel", Ref("BSModalSystemDlgMgr/Dlg/BN_Cancel/Label") },
					{ "labelContent", Ref("BSModalSystemDlgMgr/Dlg/Content") },
				})),
				new SceneObject("Dlg", Scripts(), Button("BN_Ok"), Button("BN_Cancel"), Label("Content"))),
			new SceneObject("BSLoginMgr", Scripts(new Script("UIPanel"), new Script("BSLoginMgr", new Fields
				{
					{ "objBG", Ref("BSLoginMgr/BG") }, { "objProgress", Ref("BSLoginMgr/Progress") }, { "objTitle", Ref("BSLoginMgr/Title") },
					{ "progressBar", Ref("BSLoginMgr/Progress/Bar") }, { "labelProgress", Ref("BSLoginMgr/Progress/Percent") },
					{ "labelDesc", Ref("BSLoginMgr/Progress/Desc") }, { "labelVersion", Ref("BSLoginMgr/Version") },
				})),
				new SceneObject("BG", Scripts(new Script("UITexture"))),
				new SceneObject("Progress", Scripts(), new SceneObject("Bar", Scripts(new Script("UISlider"))), Label("Percent"), Label("Desc")),
				new SceneObject("Title", Scripts(new Script("UISprite"))),
				Label("Version")),
			new SceneObject("Scene_ComNGCSceneIntro", Scripts(new Script("ComNGCSceneIntro"))),
		};
	}

	static Script[] Scripts(params Script[] scripts) { return scripts; }

	static ObjectRef Ref(string path) { return new ObjectRef(path); }

	static SceneObject Label(string name) { return new SceneObject(name, Scripts(new Script("UILabel"))); }

	static SceneObject Button(string name) { return new SceneObject(name, Scripts(new Script("UIButton")), Label("Label")); }

	// ComNGCApp.resourceFileNameList: each scene's ID and Unity scene name (NGCSystemSceneInfo).
	static object[] SceneList()
	{
		string[,] scenes =
		{
			{ "INTRO", "Intro" }, { "PATCH", "Patch" }, { "LOAD_DATA", "LoadData" }, { "LOGIN", "Login" },
			{ "CHARACTER", "Character" }, { "LOBBY", "Lobby" }, { "IN_GAME_LOADING", "InGameLoading" },
			{ "IN_GAME", "InGame" }, { "DEFENSE", "Defense" }, { "WORLD_BOSS", "WorldBoss" },
			{ "JINN_PVP", "JinnPvP" }, { "PVP_LOADING", "PvPLoading" }, { "PVP", "PvP" },
		};
		object[] list = new object[scenes.GetLength(0)];
		for (int i = 0; i < list.Length; i++)
			list[i] = new Fields { { "sceneID", scenes[i, 0] }, { "sceneName", scenes[i, 1] } };
		return list;
	}

	// ComNGCBuiltInSystemText: the texts shown before the game's own text data is loaded, one per
	// language in NGC_LANGUAGE_NATION_TYPE order ({0} takes the caller's detail).
	static Fields SystemTexts()
	{
		Fields texts = new Fields();
		void Add(string type, string kr, string eng, bool withCancel)
		{
			texts.Add(type, new object[]
			{
				new Fields { { "languageType", "KR" }, { "message", kr }, { "confirm", "확인" }, { "cancel", withCancel ? "취소" : "" } },
				new Fields { { "languageType", "ENG" }, { "message", eng }, { "confirm", "OK" }, { "cancel", withCancel ? "Cancel" : "" } },
			});
		}
		Add("UPDATE_CLIENT_NOTICE", "새 버전이 있습니다. 업데이트 후 이용해 주세요. {0}", "A new version is available. Please update. {0}", false);
		Add("LACK_OF_STORAGE", "저장 공간이 부족합니다. {0}", "Not enough storage space. {0}", false);
		Add("WIFI_PATCH_NOTICE", "추가 데이터를 내려받습니다. Wi-Fi 사용을 권장합니다. {0}", "Additional data will be downloaded. Wi-Fi is recommended. {0}", true);
		Add("NETWORK_FAILURE", "네트워크 연결에 실패했습니다. 다시 시도하시겠습니까? {0}", "Network connection failed. Retry? {0}", true);
		Add("RETRY_WIFI_PATCH_NOTICE", "다운로드가 중단되었습니다. 다시 받으시겠습니까? {0}", "The download stopped. Download again? {0}", true);
		Add("EXIT_GAME", "게임을 종료하시겠습니까? {0}", "Quit the game? {0}", true);
		Add("CDN_NETWORK_FAILURE", "패치 서버에 연결하지 못했습니다. 다시 시도하시겠습니까? {0}", "Could not reach the patch server. Retry? {0}", true);
		Add("MAINTENANCE", "서버 점검 중입니다. {0}", "The server is under maintenance. {0}", false);
		Add("CRC_MISMATCH", "내려받은 파일이 손상되었습니다. 다시 받으시겠습니까? {0}", "A downloaded file is damaged. Download again? {0}", true);
		return texts;
	}

	static int Main(string[] args)
	{
		string serverUrl = Setting("GAME_SERVER_URL", "http://127.0.0.1:20011/v1/");
		string cdnUrl = Setting("GAME_CDN_URL", "http://127.0.0.1:20080/root");
		int frames = int.Parse(Setting("START_FRAMES", "3000"));

		// Unity has every script assembly loaded before a scene names its scripts.
		foreach (AssemblyName name in typeof(ComNGCApp).Assembly.GetReferencedAssemblies()) Assembly.Load(name);

		// The settings that point the game at this machine, before any script wakes.
		DefineSystem.SERVER_URL_DEVELOP = DefineSystem.SERVER_URL_KD = DefineSystem.SERVER_URL_YH = DefineSystem.SERVER_URL_YSK =
			DefineSystem.SERVER_URL_PHONE_STAGE = DefineSystem.SERVER_URL_PHONE_USA = DefineSystem.SERVER_URL_PHONE_SERVICE = DefineSystem.SERVER_URL =
			DefineSystem.SERVER_ERROR_URL_DEVELOP = DefineSystem.SERVER_ERROR_URL_IFUN_PHONE = DefineSystem.SERVER_ERROR_URL = serverUrl;
		DefineSystem.CDN_URL_ROOT_KOR = DefineSystem.CDN_URL_ROOT_USA = DefineSystem.ASSET_DOWNLOAD_URL = cdnUrl;

		// The player build's data: the game's Resources folder is packed where Resources.Load reads.
		CopyFolder(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(Application.dataPath, "Resources"));
		Console.WriteLine("start: data root " + Application.rootPath + ", web API " + serverUrl + ", CDN " + cdnUrl);

		// Load the scene: every object is built inactive with its inspector values, then the objects are
		// activated in order, which wakes their scripts (Awake, OnEnable) as Unity does on a scene load.
		SceneLoad load = new SceneLoad();
		List<GameObject> roots = new List<GameObject>();
		foreach (SceneObject so in BootstrapScene()) roots.Add(so.Build(null, "", load));
		load.ApplyValues();
		foreach (GameObject go in roots) go.SetActive(true);

		int ran = FrameLoop.Run(frames);
		Console.WriteLine(FrameLoop.HasQuit
			? "start: the game quit (Application.Quit) after " + ran + " frames"
			: "start: frame limit reached (" + ran + " frames, " + Time.time.ToString("0.0") + " s of game time)");
		return 0;
	}

	static string Setting(string name, string fallback)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? fallback : value;
	}

	static void CopyFolder(string from, string to)
	{
		if (!Directory.Exists(from)) return;
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string target = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target, true);
		}
	}

	// One object of a scene: its name, its scripts and its children.
	sealed class SceneObject
	{
		readonly string m_Name;
		readonly Script[] m_Scripts;
		readonly SceneObject[] m_Children;

		public SceneObject(string name, Script[] scripts, params SceneObject[] children)
		{
			m_Name = name;
			m_Scripts = scripts;
			m_Children = children;
		}

		// Builds the object inactive with its scripts (their values are set once every object exists).
		public GameObject Build(Transform parent, string parentPath, SceneLoad load)
		{
			GameObject go = new GameObject(m_Name);
			go.SetActive(false);
			if (parent != null) go.transform.parent = parent;
			string path = parentPath + m_Name;
			load.Objects[path] = go;
			foreach (Script s in m_Scripts)
			{
				Component c = go.AddComponent(s.Class);
				if (c != null) load.Values.Add(new KeyValuePair<Component, Fields>(c, s.Values));
			}
			foreach (SceneObject child in m_Children) child.Build(go.transform, path + "/", load).SetActive(true);
			return go;
		}
	}

	// A script on an object, named by class, with its inspector values.
	sealed class Script
	{
		public readonly string Class;
		public readonly Fields Values;

		public Script(string className, Fields values = null)
		{
			Class = className;
			Values = values ?? new Fields();
		}
	}

	// A reference to an object of the scene by its path ("Root/Child"): the GameObject, or its component of
	// the field's type.
	sealed class ObjectRef
	{
		public readonly string Path;
		public ObjectRef(string path) { Path = path; }
	}

	// The objects of the scene being loaded and the values still to set.
	sealed class SceneLoad
	{
		public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();
		public readonly List<KeyValuePair<Component, Fields>> Values = new List<KeyValuePair<Component, Fields>>();

		public void ApplyValues()
		{
			Serialized.Scene = this;
			foreach (KeyValuePair<Component, Fields> kv in Values) Serialized.Apply(kv.Key, kv.Value, 0);
		}
	}

	// Inspector values by field name: a bool, number or string as it is; an enum by its member's name; a nested
	// [Serializable] class as Fields; a list or array as object[]; an object of the scene as Ref(path).
	sealed class Fields : List<KeyValuePair<string, object>>
	{
		public void Add(string field, object value) { Add(new KeyValuePair<string, object>(field, value)); }
	}

	// Unity's deserialization of a script's fields: the given values are set, and every other serialized field
	// (public or [SerializeField]) that is still null gets Unity's default: "" for a string, an empty list or array,
	// a new instance of a [Serializable] class (to Unity's depth limit of 7).
	static class Serialized
	{
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static SceneLoad Scene;

		public static void Apply(object target, Fields values, int depth)
		{
			foreach (KeyValuePair<string, object> kv in values)
			{
				FieldInfo f = Field(target.GetType(), kv.Key);
				if (f == null) Debug.LogWarning("start: " + target.GetType().Name + " has no serialized field " + kv.Key);
				else f.SetValue(target, Convert(kv.Value, f.FieldType, depth));
			}
			if (depth >= 7) return;
			for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(Instance | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f)) continue;
					object current = f.GetValue(target);
					if (current == null) f.SetValue(target, current = Default(f.FieldType, depth));
					if (current != null && IsSerializableClass(f.FieldType)) Apply(current, new Fields(), depth + 1);
					IList list = current as IList;
					Type element = list == null ? null : ElementType(f.FieldType);
					if (element != null && IsSerializableClass(element))
						foreach (object item in list) if (item != null) Apply(item, new Fields(), depth + 1);
				}
		}

		static FieldInfo Field(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Instance | BindingFlags.DeclaredOnly);
				if (f != null && IsSerialized(f)) return f;
			}
			return null;
		}

		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !t.IsAbstract && t.Assembly != typeof(object).Assembly && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(UnityEngine.Object).IsAssignableFrom(t)
				&& !typeof(IEnumerable).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		static Type ElementType(Type t)
		{
			if (t.IsArray) return t.GetElementType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return t.GetGenericArguments()[0];
			return null;
		}

		static object Default(Type t, int depth)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (ElementType(t) != null) return Activator.CreateInstance(t);
			if (depth < 7 && IsSerializableClass(t)) return Activator.CreateInstance(t);
			return null;
		}

		static object Convert(object value, Type type, int depth)
		{
			if (value is string name && type.IsEnum) return Enum.Parse(type, name);
			if (value is ObjectRef r)
			{
				GameObject go;
				if (!Scene.Objects.TryGetValue(r.Path, out go)) throw new ArgumentException("no object " + r.Path + " in the scene");
				return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
			}
			if (value is Fields fields)
			{
				object instance = Activator.CreateInstance(type);
				Apply(instance, fields, depth + 1);
				return instance;
			}
			if (value is object[] items)
			{
				Type element = ElementType(type);
				IList list = type.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < items.Length; i++)
				{
					object item = Convert(items[i], element, depth);
					if (type.IsArray) list[i] = item; else list.Add(item);
				}
				return list;
			}
			return value;
		}
	}
}
