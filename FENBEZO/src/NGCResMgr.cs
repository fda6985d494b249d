/*
 * Maps resource kinds and scenes to folder paths and file names, and drives loading and unloading
 * through a lazily created singleton that hands the actual bundle and resource work to
 * FLResourceMgr. Initialize must run first: it stores the coroutine host, load type, quality and
 * scene list, registers every process element and process set, and then sorts the path tables so
 * that enum values index them. Scene loads go through LoadSet and the process set list. Single
 * prefabs and textures load outside any set, and in-game textures are queued and started one at a
 * time by UpdateTextureLoad. Failures are reported through the error string shared with
 * FLResourceMgr rather than by exceptions, and a reference-counted IsDownloading flag blocks new
 * set loads and switches some lookups to the downloading set.
 */
using UnityEngine;
using SolriRel;
using System.Collections;
using System.Collections.Generic;

using Constants = AssetBundleResToolDefine;

/**********************************************************************
 * 리소스 관련
 * ********************************************************************/
public class NGCResMgr
{
	public const string ERROR_SYSTEM_DATA				= "error systemData";
	public const string ERROR_TEXT_DATA					= "error textData ";				
	public const string ERROR_TEXT_FONT					= "error text font ";
	public const string ERROR_INIT_DATA					= "error initialize data ";				
	public const string ERROR_FOUND_ASSET				= "error not found Asset ";
	public const string ERROR_LOAD_SCENE				= "error load scene ";
	public const string ERROR_MSG_SET_DOWNLOAD_DATA		= "error set data of download";
	public const string ERROR_IS_DOWNLOADING			= "it is already downloading already ";
	
	// 진 이미지 로더 (TextureLoader.Init 의 최대 갯수로 넘긴다; 값은 근거 없음)
	public enum NGC_IMG_JINN
	{
		LARGE = 1,
	}

	/// <summary>
	/// Kinds of resource. Each value is also the index into pathNames, so this order must match
	/// that table's order, which Initialize restores by sorting on type.
	/// </summary>
	public enum NGC_RESOURCE_TYPE
	{
		SCENE = 0, 	
		CHARACTER,
		WEAPON,
		MONSTER,
		FX,
		SOUND,
		PROJECTILE,
		UI_PREFAB,			
		TEXT,
		SCENARIO_TEXT,
		FONT, 
		MAP_SCENARIO,
		MAP_DEFENSE,
		MAP_WORLD_BOSS,
		IMG_JINN,
		IMG_ICON,	
		IMG_ETC,
		DATA_MAP_SCENARIO,
		DATA_SYSTEM,
		DATA_MONSTER,
		DATA_SCENARIO,
		DATA_TUTORIAL,
		DATA_DEFENSE,
		DATA_WORLD_BOSS,
		DATA_MAP,
	}

	/// <summary>
	/// Category of a loading step. Every value stays below 100 so that GET_ELEM_TYPE_FROM_ID can
	/// recover it from a PROC_ELEM_ID by remainder, and GetAssetResType maps each category to a
	/// bundle dependency category.
	/// </summary>
	public enum PROC_ELEM_TYPE
	{
		COM_TEXT = 0,
		COM_SYSTEM_DATA,
		COM_TUTORIAL,
		COM_SCENE,
		COM_SHADER,
		COM_DEPENDENCY_ETC,
		CHARACTER,
		SOUND,
		EFFECT,
		MAP,
		MONSTER,
		PROJECTILE,
		DATA,
		UI,
		TEXTURE,
		UI_ETC,
	}

	/// <summary>
	/// Registration key of a loading step: the element type plus a per-scene offset in hundreds (0
	/// common, 100 in-game, 200 jinn PvP, 300 loading, 400 defense, 500 world boss, 600 PvP, 700
	/// character, 800 lobby, 900 PvP loading). RegisterSet adds one element under each key it uses.
	/// </summary>
	public enum PROC_ELEM_ID
	{
		// COM
		COM_TEXT					= (int)PROC_ELEM_TYPE.COM_TEXT + 0,
		COM_SYSTEM_DATA				= (int)PROC_ELEM_TYPE.COM_SYSTEM_DATA + 0,
		COM_TUTORIAL				= (int)PROC_ELEM_TYPE.COM_TUTORIAL + 0,
		COM_SCENE					= (int)PROC_ELEM_TYPE.COM_SCENE + 0,
		/// <summary>
		/// COM_UI takes the UI type with offset 0, so its key is 13 and it sits in the common group
		/// even though its type is not one of the COM_ types.
		/// </summary>
		COM_UI						= (int)PROC_ELEM_TYPE.UI + 0,
		COM_SHADER					= (int)PROC_ELEM_TYPE.COM_SHADER + 0,
		COM_DEPENDENCY_ETC			= (int)PROC_ELEM_TYPE.COM_DEPENDENCY_ETC + 0,
		/// <summary>
		/// These two use offsets of 10000 and 11000, so they keep the COM_SCENE type while staying
		/// apart from COM_SCENE itself: 10003 % 100 and 11003 % 100 both give 3, which is
		/// COM_SCENE.
		/// </summary>
		COM_SCENE_UNITY_APP_LOAD	= 10000 + (int)PROC_ELEM_TYPE.COM_SCENE,
		COM_SCENE_UNITY_NOT_LOAD	= 11000 + (int)PROC_ELEM_TYPE.COM_SCENE,
		
		// IN_GAME
		IN_GAME_CHARACTER			= (int)PROC_ELEM_TYPE.CHARACTER + 100,
		IN_GAME_SOUND				= (int)PROC_ELEM_TYPE.SOUND + 100,
		IN_GAME_EFFECT				= (int)PROC_ELEM_TYPE.EFFECT + 100,
		IN_GAME_MAP					= (int)PROC_ELEM_TYPE.MAP + 100,
		IN_GAME_MONSTER				= (int)PROC_ELEM_TYPE.MONSTER + 100,
		IN_GAME_PROJECTILE			= (int)PROC_ELEM_TYPE.PROJECTILE + 100,
		IN_GAME_UI					= (int)PROC_ELEM_TYPE.UI + 100,
		IN_GAME_ETC					= (int)PROC_ELEM_TYPE.UI_ETC + 100,
		IN_GAME_DATA				= (int)PROC_ELEM_TYPE.DATA + 100 ,
		IN_GAME_SCENE				= (int)PROC_ELEM_TYPE.COM_SCENE + 100,

		// JINN_PVP
		JINN_PVP_SOUND				= (int)PROC_ELEM_TYPE.SOUND + 200,
		JINN_PVP_EFFECT				= (int)PROC_ELEM_TYPE.EFFECT + 200,
		JINN_PVP_TEXTURE			= (int)PROC_ELEM_TYPE.TEXTURE + 200,
		
		// LOADING
		LOADING_TEXTURE				= (int)PROC_ELEM_TYPE.TEXTURE + 300,
		
		// DEFENSE
		DEFENSE_SOUND				= (int)PROC_ELEM_TYPE.SOUND + 400,
		DEFENSE_EFFECT				= (int)PROC_ELEM_TYPE.EFFECT + 400,
		DEFENSE_MAP					= (int)PROC_ELEM_TYPE.MAP + 400,
		DEFENSE_MONSTER				= (int)PROC_ELEM_TYPE.MONSTER + 400,
		DEFENSE_PROJECTILE			= (int)PROC_ELEM_TYPE.PROJECTILE + 400,
		DEFENSE_UI					= (int)PROC_ELEM_TYPE.UI + 400,
		DEFENSE_DATA				= (int)PROC_ELEM_TYPE.DATA + 400,
		DEFENSE_SCENE				= (int)PROC_ELEM_TYPE.COM_SCENE + 400,
			
		// WORLD_BOSS
		WORLD_BOSS_SOUND			= (int)PROC_ELEM_TYPE.SOUND + 500,
		WORLD_BOSS_EFFECT			= (int)PROC_ELEM_TYPE.EFFECT + 500,
		WORLD_BOSS_MAP				= (int)PROC_ELEM_TYPE.MAP + 500,
		WORLD_BOSS_MONSTER			= (int)PROC_ELEM_TYPE.MONSTER + 500,
		WORLD_BOSS_PROJECTILE		= (int)PROC_ELEM_TYPE.PROJECTILE + 500,
		WORLD_BOSS_UI				= (int)PROC_ELEM_TYPE.UI + 500,
		WORLD_BOSS_DATA				= (int)PROC_ELEM_TYPE.DATA + 500,
		WORLD_BOSS_SCENE			= (int)PROC_ELEM_TYPE.COM_SCENE + 500,
		
		// PVP
		PVP_CHARACTER			= (int)PROC_ELEM_TYPE.CHARACTER	+ 600,
		PVP_SOUND				= (int)PROC_ELEM_TYPE.SOUND	+ 600,
		PVP_EFFECT				= (int)PROC_ELEM_TYPE.EFFECT	+ 600,
		PVP_MAP					= (int)PROC_ELEM_TYPE.MAP	+ 600,
		PVP_PROJECTILE			= (int)PROC_ELEM_TYPE.PROJECTILE	+ 600,
		PVP_DATA				= (int)PROC_ELEM_TYPE.DATA + 600,
		PVP_SCENE				= (int)PROC_ELEM_TYPE.COM_SCENE  + 600,
		
		// CHARACTER
		CHARACTER_ETC				= (int)PROC_ELEM_TYPE.UI_ETC + 700,
		
		// LOBBY
		LOBBY_ETC					= (int)PROC_ELEM_TYPE.UI_ETC + 800,
		LOBBY_DATA					= (int)PROC_ELEM_TYPE.DATA + 800,
		
		// LOADING
		LOADING_TEXTURE_PVP			= (int)PROC_ELEM_TYPE.TEXTURE + 900,

	}

	/// <summary>
	/// Strips the scene offset by taking the remainder by 100. For IN_GAME_SOUND, SOUND is 7, so
	/// the key is 107, and 107 % 100 gives 7, which casts back to SOUND. This only holds while
	/// every PROC_ELEM_TYPE value stays under 100.
	/// </summary>
	public static PROC_ELEM_TYPE GET_ELEM_TYPE_FROM_ID(PROC_ELEM_ID id)
	{
		return (PROC_ELEM_TYPE)((int)id % 100);
	}
	
	/// <summary>
	/// Identifiers of the process sets. RegisterSet uses each value as the int key of the matching
	/// set, and LoadSet and UnloadSet pass the same int through to the set list.
	/// </summary>
	public enum PROC_SET_TYPE
	{
		SCENE_INTRO = 0,
		SCENE_PATCH,
		SCENE_LOAD_DATA,
		SCENE_LOGIN,
		SCENE_CHARACTER,
		SCENE_LOBBY,
		SCENE_JINN_PVP,
		SCENE_LOADING,
		SCENE_IN_GAME,
		SCENE_DEFENSE,
		SCENE_WORLD_BOSS,
		COMMON_DATA,
		SCENE_PVP,
		SCENE_LOADING_PVP,
	}

	/// <summary>
	/// Per-scene base names of the system data file and the text file. A null name means the scene
	/// loads no such file, and the name builders then return null.
	/// </summary>
	public struct PathNameInfoWithResLoadID
	{
		public DefineSystem.NGC_RESOURCE_LOAD_ID loadID;
		public string textDataFileName;
		public string systemDataFileName;
		/// <summary>
		/// The parameters come in the order system data name, then text name, which is the reverse
		/// of the field order above.
		/// </summary>
		public PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID loadID, string systemDataFileName, string textDataFileName)
		{
			this.loadID				= loadID;
			this.textDataFileName	= textDataFileName;
			this.systemDataFileName = systemDataFileName;
		}
	}
	
	/// <summary>
	/// Looked up by (int)loadID in GetFileNameForSystemData and GetFileNameForText, so the entry at
	/// each position must carry the load ID equal to that position; Initialize sorts the array by
	/// loadID to keep this true. For example, SCENE_DEFENSE has its own system data name,
	/// "Defense", but shares the "InGame" text file.
	/// </summary>
	static public PathNameInfoWithResLoadID[] pathNamesWithResLoadID = new PathNameInfoWithResLoadID[14] 
	{
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_INTRO			,			null,				null),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_PATCH			,			null,				null),		
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOAD_DATA		,		"LoadData",			"Login"),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOGIN			,		    "Login",			"Login"),			
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_CHARACTER		,		"Character",		"Login"),		
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOBBY			,			"Lobby",			"Lobby"),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_JINN_PVP		,		"JinnPVP",			"JinnPVP"),			
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_IN_GAME_LOADING,			null,				null),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_IN_GAME		,		   "InGame",			"InGame"),	
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_DEFENSE		,		  "Defense",			"InGame"),	
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_WORLD_BOSS	,		"WorldBoss",			"InGame"),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.COMMON_DATA			,           "Common",          "Common"),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_PVP			,         "PVP",				"InGame"),
		new PathNameInfoWithResLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_PVP_LOADING	,          null,				null),
	};

	/// <summary>
	/// Orders entries by ascending load ID; it is used only by the sort in Initialize.
	/// </summary>
	public class PathNameInfoWithSceneIDComparer : IComparer<PathNameInfoWithResLoadID> 
	{
		public int Compare(PathNameInfoWithResLoadID x, PathNameInfoWithResLoadID y) 
		{
			if (x.loadID > y.loadID) return +1;
			if (x.loadID < y.loadID) return -1;
			return 0;
		}
	}
	
	/// <summary>
	/// Folder for one resource kind. When loading from asset bundles, checkAssetDirectory tells
	/// GetPath to append a subfolder chosen by asset type.
	/// </summary>
	public class PathInfo 
	{
		public NGC_RESOURCE_TYPE type;
		public string pathNames;
		public bool checkAssetDirectory;			// "Resources/Asset/ASSET_TYPE/..."
		
		public PathInfo(NGC_RESOURCE_TYPE type, string pathNames, bool checkAssetDirectory)
		{
			this.type					= type;
			this.pathNames				= pathNames;
			this.checkAssetDirectory	= checkAssetDirectory;
		}
	}
	
	/// <summary>
	/// Orders entries by ascending resource type, so that after sorting pathNames[(int)type] is the
	/// entry for that type.
	/// </summary>
	public class PathInfoComparer : IComparer<PathInfo> 
	{
		public int Compare(PathInfo x, PathInfo y) 
		{
			if (x.type > y.type) return +1;
			if (x.type < y.type) return -1;
			return 0;
		}
	}

	
	/// <summary>
	/// Subfolder for each FL_ASSET_TYPE, indexed by (int)assetType in GetPath, so each position
	/// must match that enum's integer value.
	/// </summary>
	static private string[] assetTypePathNames = new string[]
	{
		"SHADER/",
		"TEXTURE/",
		"MATERIAL/",
		"ANIMATION/",
		"SOUND/",
		"FBX/",
		"PREFAB/",
		"SCENE/",
		"PREFAB/",
	};
	
	/// <summary>
	/// Indexed by (int)NGC_RESOURCE_TYPE throughout this class, so the 24 entries follow the enum
	/// order. Several kinds share a folder; every DATA_* kind, TEXT and SCENARIO_TEXT resolve to
	/// "DATA/".
	/// </summary>
	static public PathInfo[] pathNames = new PathInfo[24] 
	{
		new PathInfo(NGC_RESOURCE_TYPE.SCENE, 				"SCENE/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.CHARACTER, 			"CHARACTER/", 			true),
		new PathInfo(NGC_RESOURCE_TYPE.WEAPON, 				"WEAPON/", 				true),
		new PathInfo(NGC_RESOURCE_TYPE.MONSTER,				"MONSTER/", 			true),	
		new PathInfo(NGC_RESOURCE_TYPE.FX, 					"FX/", 					true),
		new PathInfo(NGC_RESOURCE_TYPE.SOUND, 				"SOUND/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.PROJECTILE, 			"PROJECTILE/", 			true),
		new PathInfo(NGC_RESOURCE_TYPE.UI_PREFAB, 			"UI/", 					true),
		new PathInfo(NGC_RESOURCE_TYPE.TEXT, 				"DATA/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.SCENARIO_TEXT,		"DATA/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.FONT, 				"FONT/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.MAP_SCENARIO, 		"MAP/", 				true),
		new PathInfo(NGC_RESOURCE_TYPE.MAP_DEFENSE, 		"MAP/", 				true),
		new PathInfo(NGC_RESOURCE_TYPE.MAP_WORLD_BOSS, 		"MAP/", 				true),
		new PathInfo(NGC_RESOURCE_TYPE.IMG_JINN,			"IMAGE/",				false),
		new PathInfo(NGC_RESOURCE_TYPE.IMG_ICON,			"IMAGE/",				false),		
		new PathInfo(NGC_RESOURCE_TYPE.IMG_ETC,				"IMAGE/",				false),
		new PathInfo(NGC_RESOURCE_TYPE.DATA_MAP_SCENARIO,	"DATA/",				false),
		new PathInfo(NGC_RESOURCE_TYPE.DATA_SYSTEM,			"DATA/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.DATA_MONSTER,		"DATA/",				false),
		new PathInfo(NGC_RESOURCE_TYPE.DATA_SCENARIO,		"DATA/", 				false),
		new PathInfo(NGC_RESOURCE_TYPE.DATA_TUTORIAL,		"DATA/", 				false),	
		new PathInfo(NGC_RESOURCE_TYPE.DATA_DEFENSE,		"DATA/",				false),
		new PathInfo(NGC_RESOURCE_TYPE.DATA_WORLD_BOSS,		"DATA/",				false),
	};
	
	
	/// <summary>
	/// Map-specific mixed-case subfolders, indexed by (int)FL_ASSET_TYPE in GetPathForMap. An asset
	/// type whose value is 8 or more falls outside this array and throws.
	/// </summary>
	static public string[] mapPathNameByAsset = new string[8]
	{
		"Shader/",
		"Texture/",
		"Material/",
		"Anim/",
		"Sound/",
		"Fbx/",
		"Prefab/",
		"Scene/",
	};
			
	/// <summary>
	/// Prefixes that the GetFileNameFor* methods below join with ids, nation names or separators to
	/// form file names.
	/// </summary>
	static public string SCENARIO_BASE_STR				= "SystemData_NG_Scenario_";
	static public string SCENARIO_TEXT_BASE_STR1		= "SystemData_Text_";
	static public string SCENARIO_TEXT_BASE_STR2		= "Scenario_";
	
	static public string UI_FONT_BASE_STR				= "UI_Font_";

	static public string SYSTEM_DATA_BASE_STR			= "SystemData_All_";
	static public string SYSTEM_TEXT_BASE_STR			= "SystemData_Text_";
	static public string MAP_DATA_BASE_STR				= "MapData_";
	static public string UI_PREFAB_BASE_STR				= "UI_";
	
	/// <summary>
	/// Base name used by LoadDefaultFont; it yields a file named like UI_Font_&lt;nation&gt;_00.
	/// </summary>
	static public string FONT_DEFAULT_NAME				= "00";
	static public string MONSTER_DATA_BASE_STR			= "SystemData_Monster_";
	static public string TUTORIAL_DATA_BASE_STR			= "SystemData_Tutorial"; 
	static public string TUTORIAL_UI_STR				= "UITutorialMgr"; 
	static public string DEFENSE_SPAWN_DATA_BASE_STR	= "SystemData_DefenseSpawn_";
	static public string WORLD_BOSS_SPAWN_DATA_BASE_STR	= "SystemData_WorldBossSpawn_";
	static public string UI_COMMON_STR					= "CommonAtlas"; 
	
	// 기본경로를 제외한 지역 이름을 가져온다.
	static public string GetPath(NGC_RESOURCE_TYPE type)
	{
		// Returns only the folder for the kind; callers that need the asset-type subfolder use the
		// two-argument overload.
		return pathNames[(int)type].pathNames;
	}
	
	// 해당 에셋이 select된 graphic quality에 따라 가져온다.
	static public string GetPath(NGC_RESOURCE_TYPE type, FL_ASSET_TYPE assetType)
	{
		// Plain Resources loading never uses asset-type subfolders, so the bare folder is returned
		// whatever checkAssetDirectory says.
		if (FLResourceMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE)
		{
			return pathNames[(int)type].pathNames;
		}
		
		// ASSET_TYPE->상세 폴더를 확인해야 하는 경우만 
		if (pathNames[(int)type].checkAssetDirectory)
		{
			// For example, CHARACTER has checkAssetDirectory set, so an asset type whose value is
			// 1 gives "CHARACTER/" + "TEXTURE/" = "CHARACTER/TEXTURE/". SOUND has the flag cleared
			// and stays "SOUND/".
			return pathNames[(int)type].pathNames + assetTypePathNames[(int)assetType];
		}
		
		return pathNames[(int)type].pathNames;
	}
	
	// 해당 에셋이 select된 map에 따라 가져온다.
	static public string GetPathForMap(FL_ASSET_TYPE assetType)
	{
		// Always rooted at the MAP_SCENARIO folder "MAP/". Asset bundle loading appends the map
		// subfolder, so the value 6 gives "MAP/Prefab/".
		if (FLResourceMgr.Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE)
		{
			return pathNames[(int)NGC_RESOURCE_TYPE.MAP_SCENARIO].pathNames;
		}
		// ASSET_TYPE->상세 폴더를 확인해야 하는 경우만 
		return pathNames[(int)NGC_RESOURCE_TYPE.MAP_SCENARIO].pathNames + mapPathNameByAsset[(int)assetType];
	}
	
	// 해당 맵 에셋이 select된 map에 따라 가져온다.
	static public string GetPathForMapData()
	{
		// With the current table, the map, monster, defense and world boss data getters all
		// resolve to "DATA/".
		return pathNames[(int)NGC_RESOURCE_TYPE.DATA_MAP_SCENARIO].pathNames;
	}
	
	// 해당 몬스터 에셋이 select된 map에 따라 가져온다.
	static public string GetPathForMonsterData()
	{
		return pathNames[(int)NGC_RESOURCE_TYPE.DATA_MONSTER].pathNames;
	}
	
	// 해당 defense 몬스터 에셋이 select된 map에 따라 가져온다.
	static public string GetPathForDefenseData()
	{
		return pathNames[(int)NGC_RESOURCE_TYPE.DATA_DEFENSE].pathNames;
	}
	
	// 해당 worldboss 몬스터 에셋이 select된 map에 따라 가져온다.
	static public string GetPathForWorldBossData()
	{
		return pathNames[(int)NGC_RESOURCE_TYPE.DATA_WORLD_BOSS].pathNames;
	}
		
	// 맵 데이터 파일 명
	static public string GetFileNameForMapData(int mapID)
	{
		// Map 12 gives "MapData_12".
		return MAP_DATA_BASE_STR + mapID;
	}
	
	public static string GetFileNameForSystemData(DefineSystem.NGC_RESOURCE_LOAD_ID loadID)
	{
		// Returns null rather than a bare prefix when the scene has no system data file, as for
		// SCENE_INTRO; SCENE_LOBBY gives "SystemData_All_Lobby". The index lookup relies on the
		// array being sorted by load ID.
		return string.IsNullOrEmpty(pathNamesWithResLoadID[(int)loadID].systemDataFileName) ? null : SYSTEM_DATA_BASE_STR + pathNamesWithResLoadID[(int)loadID].systemDataFileName;
	}
	
	// 시나리오 파일 n은 MapID
	static public string GetFileNameForScenarioData(int mapID)
	{
		// Map 5 gives "SystemData_NG_Scenario_5".
		return SCENARIO_BASE_STR + mapID;
	}
	
	// 몬스터 파일 map마다 다른 이름..
	static public string GetFileNameForMonsterData(int mapType, int subType, int themeID)
	{
		// SystemData_Monster_MapType_SubType_ThemeID
		return MONSTER_DATA_BASE_STR + mapType + "_" + subType + "_" + themeID;
	}
	
	// 몬스터 파일 map마다 다른 이름..
	static public string GetFileNameForMonsterData(DefineNGCGamePlay.SCENE_ID sceneID, DefineNGCGamePlay.THEME_ID themeID)
	{
		// SystemData_Monster_SCENE_ID_THEME_ID;
		return MONSTER_DATA_BASE_STR + (int)sceneID + "_" + (int)themeID;
	}
	
	// Defense 몬스터: SystemData_Monster_Chapter_ThemeID
	static public string GetFileNameForMonsterDataFromDefense(int chapterID, int themeID)
	{
		// Chapter 3 and theme 2 give "SystemData_Monster_3_2". The event-map variant builds
		// exactly the same name, and the enum overload can produce it too when the casts yield the
		// same two numbers.
		return MONSTER_DATA_BASE_STR + chapterID + "_" + themeID;
	}
	
	// WorldBoss 몬스터: SystemData_Monster_MapID_ThemeID
	static public string GetFileNameForMonsterDataFromWorldBoss(int mapID, int themeID)
	{
		// Map 40 and theme 1 give "SystemData_Monster_40_1".
		return MONSTER_DATA_BASE_STR + mapID + "_" + themeID;
	}
	
	// 디펜스 스폰데이터: SystemData_DefenseSpawn_FloorNo	
	static public string GetFileNameForDefenseSpawnData(int floor_no)
	{
		// Floor 10 gives "SystemData_DefenseSpawn_10".
		return DEFENSE_SPAWN_DATA_BASE_STR + floor_no;
	}

	// 월드보스 스폰데이터: SystemData_WorldBossSpawn_WorldBossNo
	static public string GetFileNameForWorldBossSpawnData(int worldboss_no)
	{
		return WORLD_BOSS_SPAWN_DATA_BASE_STR + worldboss_no;
	}
	
	// Event 몬스터: SystemData_Monster_Chapter_ThemeId
	static public string GetFileNameForMonsterDataFromEventMap(int chapterID, int themeID)
	{
		return MONSTER_DATA_BASE_STR + chapterID + "_" + themeID;
	}
	
	// Tutorial 정보 & 텍스트
	static public string GetFileNameForTutorial()
	{
		return TUTORIAL_DATA_BASE_STR;
	}

	// Tutorial UI Player  
	static public string GetFileNameForTutorialUI()
	{
		return TUTORIAL_UI_STR;
	}
	// 해당 UI prefab 파일 이름	
	static public string GetFileNameForUI(DefineSystem.NGC_SCENE_ID sceneID)
	{
		// The scene ID is not cast, so C# string concatenation writes the enum name: LOBBY gives
		// "UI_LOBBY". The monster names, by contrast, cast their enums to int and write numbers.
		return UI_PREFAB_BASE_STR + sceneID;
	}

	// 시나리오 텍스트 파일 n은 MapID
	public string GetFileNameForScenarioText(int mapID)
	{
		// nationType is written as its enum name and is read from the language option at call
		// time, so map 7 gives "SystemData_Text_<nation>_Scenario_7".
		return SCENARIO_TEXT_BASE_STR1 + nationType + "_" + SCENARIO_TEXT_BASE_STR2 + mapID;
	}

	// 해당 폰트 파일 이름	
	public string GetFileNameForFont(string name)
	{
		// Uses the current language option; the overload below takes the nation as an argument
		// instead.
		return UI_FONT_BASE_STR + nationType + "_" + name;
	}

	// 해당 폰트 파일 이름
	public string GetFileNameForFont(string name, DefineSystem.NGC_LANGUAGE_NATION_TYPE nationType)
	{
		return UI_FONT_BASE_STR + nationType + "_" + name;
	}
	
	public string GetFileNameForText(DefineSystem.NGC_RESOURCE_LOAD_ID loadID)
	{
		// Follows the same rule as GetFileNameForSystemData and returns null when the scene has no
		// text file. SCENE_WORLD_BOSS gives "SystemData_Text_<nation>_InGame".
		return string.IsNullOrEmpty(pathNamesWithResLoadID[(int)loadID].textDataFileName) ? null : SYSTEM_TEXT_BASE_STR + nationType	+ "_" + pathNamesWithResLoadID[(int)loadID].textDataFileName;
	}
	
	public string GetFileNameForText(DefineSystem.NGC_RESOURCE_LOAD_ID loadID, DefineSystem.NGC_LANGUAGE_NATION_TYPE nationType)
	{
		return string.IsNullOrEmpty(pathNamesWithResLoadID[(int)loadID].textDataFileName) ? null : SYSTEM_TEXT_BASE_STR + nationType + "_" + pathNamesWithResLoadID[(int)loadID].textDataFileName;
	}

	public string GetFileNameForBanText(DefineSystem.NGC_LANGUAGE_NATION_TYPE nationType)
	{
		// The fixed "_Ban" suffix does not depend on any scene.
		return SYSTEM_TEXT_BASE_STR + nationType + "_Ban";
	}

	// 씬 관련
	
	public string GetSceneName(DefineSystem.NGC_SCENE_ID sceneID)
	{
		// Searches the list passed to Initialize in order; the first match wins if IDs repeat.
		// Before Initialize the list is null, and the foreach throws a NullReferenceException.
		foreach(NGCSystemSceneInfo info in sceneInfoList)
		{
			if(info.sceneID == sceneID)
			{
				return info.sceneName ;
			}
		}
		
		return null;
	}
	
	public DefineSystem.NGC_SCENE_ID GetSceneIDFromResourceLoadID(DefineSystem.NGC_RESOURCE_LOAD_ID loadID)
	{
		// Only load IDs that have a scene of their own are mapped. SCENE_PATCH, COMMON_DATA,
		// SCENE_PVP and SCENE_PVP_LOADING fall through to NONE.
		switch(loadID)
		{
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_INTRO			: return DefineSystem.NGC_SCENE_ID.INTRO			;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOAD_DATA		: return DefineSystem.NGC_SCENE_ID.LOAD_DATA		;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOGIN			: return DefineSystem.NGC_SCENE_ID.LOGIN			;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_CHARACTER		: return DefineSystem.NGC_SCENE_ID.CHARACTER		;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_LOBBY			: return DefineSystem.NGC_SCENE_ID.LOBBY			;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_JINN_PVP		: return DefineSystem.NGC_SCENE_ID.JINN_PVP			;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_IN_GAME_LOADING: return DefineSystem.NGC_SCENE_ID.IN_GAME_LOADING	;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_IN_GAME		: return DefineSystem.NGC_SCENE_ID.IN_GAME			;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_DEFENSE		: return DefineSystem.NGC_SCENE_ID.DEFENSE			;
			case DefineSystem.NGC_RESOURCE_LOAD_ID.SCENE_WORLD_BOSS		: return DefineSystem.NGC_SCENE_ID.WORLD_BOSS		;
		}
		
		return DefineSystem.NGC_SCENE_ID.NONE;
	}

	// 메모리 관련

	public bool Initialize(string downlaodUrlPath, MonoBehaviour mono, FL_RESOURCE_LOAD_TYPE resourceLoadType, DefineSystem.NGC_HW_QUALITY qualityType, List<NGCSystemSceneInfo> sceneInfoList)
	{
		// These fields are set before FLResourceMgr and the sets are initialized;
		// ResourceLoadType, the coroutine starters and GetSceneName read them.
		this.resourceLoadType		= resourceLoadType;
		this.sceneInfoList			= sceneInfoList;
		this.qualityType			= qualityType;
		this.mono					= mono;
		
		// CallBackCompleteDownloadAsset is passed in here, so every asset FLResourceMgr reports as
		// complete is added to the downloading process set.
		FLResourceMgr.Instance.Initialize(downlaodUrlPath
			, mono
			, resourceLoadType
			, CallBackCompleteDownloadAsset);
		
		// If registration fails, isInit stays false and the two tables are left unsorted.
		if(RegisterSet() == false)
		{
			return false;
		}
		
		this.isInit = true;
		
		// 정렬
		System.Array.Sort(pathNamesWithResLoadID, new PathNameInfoWithSceneIDComparer());
		System.Array.Sort(pathNames, new PathInfoComparer());
		
		return true;
	}
	
	public void UnLoadAll()
	{
		FLResourceMgr.Instance.UnLoadAll();
	}
	
	
	/// <summary>
	/// All four overloads release one IsDownloading reference before calling back, so the callback
	/// already sees the lowered count and can start a new load. The counter is clamped at zero, so
	/// a release with nothing open leaves it at 0.
	/// </summary>
	public void CallResultFunc(FLResourceMgr.DelegateResultFunc rFunc, string err, FLAssetBundleInfo asset, bool isDownload = true)
	{
		if(isDownload) Instance.IsDownloading = false;
		
		if(rFunc != null)
		{
			rFunc(err, asset);
		}
	}
	
	public void CallResultFunc(FLResourceMgr.DelegateResultListFunc rFunc, string err, List<FLAssetBundleInfo> assetList, bool isDownload = true)
	{
		if(isDownload) Instance.IsDownloading = false;
		
		if(rFunc != null)
		{
			rFunc(err, assetList);
		}
	}
	
	public void CallResultFunc(DelegateResourceResultFunc rFunc, string err, bool isDownload = true)
	{
		if(isDownload) Instance.IsDownloading = false;
		
		if(rFunc != null)
		{
			rFunc(err);
		}
	}
	
	public void CallResultFunc(DelegateResourceResultArgsFunc rFunc, string err, bool isDownload = true, object args = null)
	{
		if(isDownload) Instance.IsDownloading = false;
		
		if(rFunc != null)
		{
			rFunc(err, args);
		}
	}

	
	
	// 프로세스 셋에 관계없이 해당 프리팹 하나를 로드할 경우
	public void LoadLobbyPrefabWithProset(string name, FLResourceMgr.DelegateResultFunc func)
	{
		// The coroutine runs on the MonoBehaviour given to Initialize, and the result comes back
		// through func as either an error string or the loaded asset info.
		mono.StartCoroutine(LoadLobbyPrefabWithProsetIE(name, func));	
	}
	
	IEnumerator LoadLobbyPrefabWithProsetIE(string name, FLResourceMgr.DelegateResultFunc func)
	{
		string path = GetPath(NGC_RESOURCE_TYPE.UI_PREFAB);

		// Raises the download count. Every exit below goes through CallResultFunc, which lowers it
		// again.
		Instance.IsDownloading = true;
		
		// Loads the UI category file so that FLResourceMgr can resolve this prefab's shared bundle
		// dependencies. Outside asset bundle mode this step does nothing.
		yield return mono.StartCoroutine(Instance.SetDependencyData(Constants.RESOURCE_TYPE.UI));
		// SetDependencyData signals failure only through the shared error string, so it is checked
		// right after the step.
		if (string.IsNullOrEmpty(Instance.error) == false)
		{
			Instance.error += " in LoadLobbyPrefabWithProset";
			Instance.CallResultFunc(func, Instance.error, null);		
			yield break;
		}
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, name));
			
		// The category file is released right after the load and before its error is checked.
		// Otherwise the next SetDependencyData call would find a file still held and refuse to
		// run.
		Instance.ReleaseDependencyData();
		
		if(string.IsNullOrEmpty(Instance.error) == false)
		{
			Instance.error += " in LoadLobbyPrefabWithProset";
			Instance.CallResultFunc(func, Instance.error, null);		
			yield break;
		}
		
		// A load can finish without an error and still leave nothing under this name, which is
		// reported as a missing asset.
		FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, name);
		if(assetInfo == null)
		{
			Instance.error = "error not found Asset  (" + path + "/"+ name + " ) in LoadLobbyPrefabWithProset";
			Instance.CallResultFunc(func, Instance.error, null);		
			yield break;
		}
		
		// Adds the prefab to the current process set even though it was loaded outside that set's
		// own steps.
		procSetList.CurProcSet.AddAsset(assetInfo);
		
		FLResourceMgr.Instance.ReleaseMemory(assetInfo, false);
		
		Instance.CallResultFunc(func, null, assetInfo);
	}
	
	// 프로세스 셋에 관계없이 해당 텍스쳐 하나를 로드할 경우
	public void LoadTextureWithoutProset(NGC_RESOURCE_TYPE resGroupType, string name, FLResourceMgr.DelegateResultFunc func, bool isForceDownload = false)
	{
		mono.StartCoroutine(LoadTextureWithoutProsetIE(resGroupType, name, func, isForceDownload));		
	}
	
	/// <summary>
	/// Set by ResetLoadTextureWithoutProsetIE. When LoadResultTexture sees it, it drops every
	/// queued texture request after delivering the current one.
	/// </summary>
	bool resetLoadTexture = false;
	
	IEnumerator LoadTextureWithoutProsetIE(NGC_RESOURCE_TYPE resGroupType, string name, FLResourceMgr.DelegateResultFunc func, bool isForceDownload = false)
	{	
		// Without force, the request only joins the queue. UpdateTextureLoad later starts it with
		// isForceDownload true, so queued requests run one at a time.
		if(!isForceDownload)
		{
			m_TextureLoadList.Enqueue(new TextureLoadInfo(resGroupType, name, func));
			yield break;
		}
		
		string path = GetPath(resGroupType);
		
		// Single texture loads switch bundle dependency resolution off rather than loading a
		// category file.
		FLResourceMgr.Instance.IsUsingDependency = false;
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.TEXTURE, path, name));

		if(string.IsNullOrEmpty(Instance.error) == false)
		{
			Instance.error += " in LoadTextureWithoutProset";
			Instance.CallResultFunc(func, Instance.error, null, false);
			yield break;
		}
		
		// The asset is fetched by name after the load, because the load coroutine returns nothing
		// itself.
		FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.TEXTURE, name);
		if(assetInfo == null)
		{
			Instance.error = "error not found Asset  (" + path + "/"+ name + " ) in LoadTextureWithoutProset";
			Instance.CallResultFunc(func, Instance.error, null, false);
			yield break;
		}
		
		FLResourceMgr.Instance.ReleaseMemory(assetInfo, false);
		
		Instance.CallResultFunc(func, null, assetInfo, false);
	}
	
	// 프로세스 셋에 관계없이 해당 텍스쳐 하나를 로드할 경우2
	public void LoadTextureWithoutProset(NGC_RESOURCE_TYPE resGroupType, List< string > nameList, FLResourceMgr.DelegateResultFunc func)
	{
		mono.StartCoroutine(LoadTextureWithoutProsetIE(resGroupType, nameList, func));		
	}
	
	IEnumerator LoadTextureWithoutProsetIE(NGC_RESOURCE_TYPE resGroupType, List< string > nameList, FLResourceMgr.DelegateResultFunc func)
	{
		// All names share one folder, taken from the group type.
		string path = GetPath(resGroupType);
		
		FLResourceMgr.Instance.IsUsingDependency = false;
		// Loads the names one after another. The first failure stops the loop and reports that
		// error, and textures loaded before it stay loaded.
		foreach( string name in nameList )
		{
			yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.TEXTURE, path, name));

			if(string.IsNullOrEmpty(Instance.error) == false)
			{
				Instance.error += " in LoadTextureWithoutProset ";
				// This does nothing unless a category file is still held from an earlier step.
				Instance.ReleaseDependencyData();
				Instance.CallResultFunc(func, Instance.error, null);		
				yield break;
			}
			
			FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.TEXTURE, name);
			if(assetInfo == null)
			{
				Instance.error = "error not found Asset  (" + path + "/"+ name + " ) in LoadTextureWithoutProset";
				Instance.ReleaseDependencyData();
				Instance.CallResultFunc(func, Instance.error, null);		
				yield break;
			}
			
			FLResourceMgr.Instance.ReleaseMemory(assetInfo, false);
		}
		
		Instance.ReleaseDependencyData();
		// On success the callback gets a null asset; callers fetch each texture by name
		// afterwards.
		Instance.CallResultFunc(func, null, null);
	}
	
	// 인게임에서 다운로드 받을 텍스처 큐에 넣기
	public class TextureLoadInfo
	{
		/// <summary>
		/// Holds one queued texture request until LoadResultTexture dequeues it and calls func with
		/// the result.
		/// </summary>
		public TextureLoadInfo(NGC_RESOURCE_TYPE resGroupType, string name, FLResourceMgr.DelegateResultFunc func)
		{
			this.resGroupType	= resGroupType;
			this.name			= name;
			this.func			= func;
		}
		
		public NGC_RESOURCE_TYPE			resGroupType;
		public string						name;
		public FLResourceMgr.DelegateResultFunc	func;
	}
	
	// 현재 프로세스 셋에 있는 리소스만 로드할 경우
	// 반드시 Descendant 형식으로..
	public IEnumerator Load(NGC_RESOURCE_TYPE resGroupType, FL_ASSET_TYPE assetType, string name)
	{
		// Loads into FLResourceMgr without adding anything to a process set. The caller yields on
		// this enumerator while the load runs as a nested coroutine on mono.
		string path = GetPath(resGroupType);
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(assetType, path, name));
	}
	
	// 게임 멈춘 상태로 로드
	// 타일배경
	public IEnumerator LoadForPause(NGC_RESOURCE_TYPE resGroupType, FL_ASSET_TYPE assetType, string name)
	{
		// Game time stops during the load and is set back to 1 afterwards, not to whatever value
		// it had before the call.
		Time.timeScale = 0.0f;
		string path = GetPath(resGroupType);
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(assetType, path, name));
		Time.timeScale = 1.0f;
	}
	
	// UIPrefbab비동기 미리 로드 되있는 셋이 아닌 프리팹은 여기서 로드한다.
	// 현재 프로세스 셋에 있는 프리팹만 로드할 경우
	// 반드시 Descendant 형식으로..
	public IEnumerator LoadUIPrefab(DefineSystem.NGC_SCENE_ID sceneID)
	{
		// The prefab name comes from the scene enum name, so LOBBY loads UI_LOBBY from "UI/".
		string path = GetPath(NGC_RESOURCE_TYPE.UI_PREFAB);
		string name = GetFileNameForUI(sceneID);
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, name));
	}
	
	public IEnumerator LoadMapAsset(FL_ASSET_TYPE assetType, string name)
	{
		// Uses the map path rule, so when loading from bundles the asset type picks the map
		// subfolder under "MAP/".
		string path = GetPathForMap(assetType);
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(assetType, path, name));
	}
	
	public IEnumerator LoadMapDataAsset(int mapDataID, FL_ASSET_TYPE assetType)
	{
		string path = GetPathForMapData();
		// Map 12 loads "MapData_12" from "DATA/".
		string name = GetFileNameForMapData(mapDataID);
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(assetType, path, name));
	}
	
	public IEnumerator LoadDefenseMapDataAsset(string mapDataName, FL_ASSET_TYPE assetType)
	{
		// Takes a ready-made file name instead of building one from a map ID.
		string path = GetPathForMapData();
		string name = mapDataName;
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(assetType, path, name));
	}
	
	public IEnumerator LoadMapDataAsset(string name, FL_ASSET_TYPE assetType)
	{
		string path = GetPathForMapData();
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(assetType, path, name));
	}
	
	public IEnumerator LoadMonsterData(DefineNGCGamePlay.SCENE_ID sceneID, DefineNGCGamePlay.THEME_ID themeID, DefineNGCGamePlay.MAP_ID mapID, FL_ASSET_TYPE assetType)
	{
		yield break;
	}
	
	// 주어진 에셋을 FL로부터 가져온다.
	public FLAssetBundleInfo GetAssetBunlde(FL_ASSET_TYPE assetType, string keyName)
	{
		return FLResourceMgr.Instance.GetAssetBunlde(assetType, keyName);
	}
	
	// 주어진 에셋을 unload 한다.
	public void UnLoad(FL_ASSET_TYPE assetType, string keyName, bool isForce = false)
	{
		// Forwarded unchanged; isForce is passed straight to FLResourceMgr.
		FLResourceMgr.Instance.UnLoad(assetType, keyName, isForce);
	}
	
	public void UnLoad(FLAssetBundleInfo info, bool isForce = false)
	{
		FLResourceMgr.Instance.UnLoad(info, isForce);
	}
	
	public static void DestroyDataPrefabs(GameObject dbSystemGO, GameObject localTextGO)
	{
		// The two data objects are destroyed only under plain Resources loading; in asset bundle
		// mode this method leaves them alone.
		if(Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE)
		{
			if(dbSystemGO != null)	Object.Destroy(dbSystemGO);
			if(localTextGO != null) Object.Destroy(localTextGO); 
		}
	}
	
	public static void DestroyDataPrefab(GameObject dataPrefab)
	{
	}
	
	// Quality에 따른 string 변경해서 받기.
	public string GetResStringByQuality(string baseString)
	{
		// "Tile" becomes "Tile_M" at MIDDLE and "Tile_L" at LOW. Every other quality value,
		// including any not listed here, gets "_H".
		if(qualityType == DefineSystem.NGC_HW_QUALITY.MIDDLE)
		{
			return baseString + "_M" ;
		}
		else if(qualityType == DefineSystem.NGC_HW_QUALITY.LOW)
		{
			return baseString + "_L";
		}
		return baseString + "_H"; ;
	}
	
	public void LoadDefaultFont(DelegateResourceResultFunc func)
	{
		// Resolves to UI_Font_<nation>_00 in the "FONT/" folder.
		LoadFont(FONT_DEFAULT_NAME, func);
	}
	
	public void LoadFont(string name, DelegateResourceResultFunc func)
	{
		string path = GetPath(NGC_RESOURCE_TYPE.FONT);
		string dataFileName = GetFileNameForFont(name);
		
		// NGCResText does the actual loading and reports through func.
		resText.LoadFont(path, dataFileName, func);
	}
	
	public void LoadBanText(DefineSystem.NGC_LANGUAGE_NATION_TYPE nationType, DelegateResourceResultFunc func, bool isForceDownload = false)
	{
		// Ban text lives in the text folder "DATA/" as SystemData_Text_<nation>_Ban, where the
		// nation is the argument rather than the current option.
		string path = GetPath(NGC_RESOURCE_TYPE.TEXT);		
		string dataFileName = GetFileNameForBanText(nationType);
		
		resText.LoadBanText(path, dataFileName, func);
	}
	
	
	public void LoadSet(PROC_SET_TYPE setType, DelegateResourceResultFunc func, bool isRegProSet = true, bool isAutoUnload = true)
	{
		// This runs before the download check, so the dialog reset and the stop of story auto
		// start happen even when the load request is then ignored.
		if(BSModalDlgMgr.root != null)
		{
			NGCInGameStoryModeMgr.Instance.stopAutoStartProcess();
			BSModalDlgMgr.root.ResetForLoadSet();
		}
		
		// While any download holds the counter, the request is dropped and func is never called.
		if(Instance.IsDownloading)
		{
			return;
		}
		
		// The set type is passed as its int key, which matches the keys used in RegisterSet.
		mono.StartCoroutine(procSetList.Load((int)setType, func, isRegProSet, isAutoUnload));
	}
	
	public NGCResProcSet GetCurrentProSet()
	{
		// During a download this returns the set being filled, so callers see assets as they
		// arrive.
		if(Instance.IsDownloading)
		{
			return procSetList.DownloadingProcSet;
		}
		
		return procSetList.CurProcSet;
	}
	
	public AudioClip GetAudioFromCurrentSet(string name)
	{
		// Sound and effect lookups always use the current set. Textures and character
		// customization switch to the downloading set while a download runs.
		NGCResProcElem procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.SOUND);
		
		if(procElem != null)
		{
			// The as-cast gives null when the named asset exists but is not an AudioClip, as it
			// does when the set has no sound element.
			return procElem.GetAsset(name) as AudioClip;
		}
		
		return null;
	}
	
	public GameObject GetEffectFromCurrentSet(string name)
	{
		NGCResProcElem procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.EFFECT);
		
		if(procElem != null)
		{
			return procElem.GetAsset(name) as GameObject;
		}
		
		return null;
	}
	
	public Texture GetTextureFromCurrentSet(string name)
	{
		NGCResProcElem procElem = null;
		
		// During a download, textures are read from the set being filled, so a texture that has
		// just arrived is found before that set becomes current.
		if(Instance.IsDownloading)
		{
			procElem = procSetList.DownloadingProcSet.GetProcElem(PROC_ELEM_TYPE.TEXTURE);
		}
		else
		{
			procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.TEXTURE);
		}
		
		if(procElem != null)
		{
			return procElem.GetAsset(name) as Texture;
		}
		
		return null;
	}
	
	public NGCResChaCustomization GetCharacterCustomization()
	{
		NGCResPECharacter procElem = null;
		
		if(Instance.IsDownloading)
		{
			// The as-cast gives null if the set's CHARACTER element is not an NGCResPECharacter,
			// and the method then returns null.
			procElem = procSetList.DownloadingProcSet.GetProcElem(PROC_ELEM_TYPE.CHARACTER) as NGCResPECharacter;
		}
		else 
		{
			procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.CHARACTER) as NGCResPECharacter;
		}
		
		if(procElem != null)
		{
			return procElem.CharacterCustomization;
		}
		
		return null;
	}
	
	public void UnloadSet(PROC_SET_TYPE setType)
	{
		// The int key must match the one used when the set was added in RegisterSet.
		procSetList.Unload((int)setType);
	}
	
	
	public bool RegisterSet()
	{
		// 프로세스 엘리멘트 리스트 구성
		procElemList.Add((int)PROC_ELEM_ID.COM_TEXT					,	new NGCResPEComText					(PROC_ELEM_TYPE.COM_TEXT			));
		procElemList.Add((int)PROC_ELEM_ID.COM_SCENE				,	new NGCResPEComScene				(PROC_ELEM_TYPE.COM_SCENE			));
		procElemList.Add((int)PROC_ELEM_ID.COM_SCENE_UNITY_APP_LOAD	,	new NGCResPEComSceneAppLoad			(PROC_ELEM_TYPE.COM_SCENE			));
		procElemList.Add((int)PROC_ELEM_ID.COM_SCENE_UNITY_NOT_LOAD	,	new NGCResPEComSceneNotLoad			(PROC_ELEM_TYPE.COM_SCENE			));
		procElemList.Add((int)PROC_ELEM_ID.COM_SYSTEM_DATA			,	new NGCResPEComSystemData			(PROC_ELEM_TYPE.COM_SYSTEM_DATA		));
		procElemList.Add((int)PROC_ELEM_ID.COM_TUTORIAL				,	new NGCResPEComTutorialData			(PROC_ELEM_TYPE.COM_TUTORIAL			));
		procElemList.Add((int)PROC_ELEM_ID.COM_UI					,	new NGCResPEComUI					(PROC_ELEM_TYPE.UI					));
		procElemList.Add((int)PROC_ELEM_ID.COM_SHADER				,	new NGCResPEComShader				(PROC_ELEM_TYPE.COM_SHADER			));
		procElemList.Add((int)PROC_ELEM_ID.COM_DEPENDENCY_ETC		,	new NGCResPEComDependencyEtc		(PROC_ELEM_TYPE.COM_DEPENDENCY_ETC	));

		procElemList.Add((int)PROC_ELEM_ID.CHARACTER_ETC			,	new NGCResPECharacterEtc			(PROC_ELEM_TYPE.UI_ETC				));
		procElemList.Add((int)PROC_ELEM_ID.LOBBY_ETC				,	new NGCResPELobbyEtc				(PROC_ELEM_TYPE.UI_ETC				));
		
		procElemList.Add((int)PROC_ELEM_ID.LOBBY_DATA				,	new NGCResPELobbyData				(PROC_ELEM_TYPE.DATA				));
		
		procElemList.Add((int)PROC_ELEM_ID.LOADING_TEXTURE			,	new NGCResPELoadingTexture			(PROC_ELEM_TYPE.TEXTURE				));
		
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_DATA				,	new NGCResPEInGameData				(PROC_ELEM_TYPE.DATA				));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_SCENE			,	new NGCResPEInGameScene				(PROC_ELEM_TYPE.COM_SCENE			));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_CHARACTER		,	new NGCResPECharacter				(PROC_ELEM_TYPE.CHARACTER			));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_MONSTER			,	new NGCResPEInGameMonster			(PROC_ELEM_TYPE.MONSTER				));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_SOUND			,	new NGCResPEInGameSound				(PROC_ELEM_TYPE.SOUND				));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_EFFECT			,	new NGCResPEInGameEffect			(PROC_ELEM_TYPE.EFFECT				));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_MAP				,	new NGCResPEInGameMap				(PROC_ELEM_TYPE.MAP					));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_PROJECTILE		,	new NGCResPEInGameProjectile		(PROC_ELEM_TYPE.PROJECTILE			));
		procElemList.Add((int)PROC_ELEM_ID.IN_GAME_UI				,	new NGCResPEInGameUI				(PROC_ELEM_TYPE.UI					));
		procElemList.Add((int)PROC_ELEM_ID.JINN_PVP_SOUND			,	new NGCResPEJinnPvPSound			(PROC_ELEM_TYPE.SOUND				));
		procElemList.Add((int)PROC_ELEM_ID.JINN_PVP_EFFECT			,	new NGCResPEJinnPvPEffect			(PROC_ELEM_TYPE.EFFECT				));
		procElemList.Add((int)PROC_ELEM_ID.JINN_PVP_TEXTURE			,	new NGCResPEJinnPvPTexture			(PROC_ELEM_TYPE.TEXTURE				));
		
		// Defense
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_DATA  			,   new NGCResPEDefenseData				(PROC_ELEM_TYPE.DATA));
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_EFFECT 			,   new NGCResPEDefenseEffect			(PROC_ELEM_TYPE.EFFECT 				));
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_MONSTER 			,   new NGCResPEDefenseMonster			(PROC_ELEM_TYPE.MONSTER 			));
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_SCENE			,   new NGCResPEDefenseScene			(PROC_ELEM_TYPE.COM_SCENE 			));
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_MAP 				,   new NGCResPEDefenseMap				(PROC_ELEM_TYPE.MAP 				));
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_SOUND 			,   new NGCResPEDefenseSound			(PROC_ELEM_TYPE.SOUND 				));
		procElemList.Add((int)PROC_ELEM_ID.DEFENSE_UI			 	,   new NGCResPEDefenseUI				(PROC_ELEM_TYPE.UI 					));
		// Defense		
		
		// World_Boss
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_DATA  		,   new NGCResPEWorldBossData			(PROC_ELEM_TYPE.DATA));
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_EFFECT 		,   new NGCResPEWorldBossEffect			(PROC_ELEM_TYPE.EFFECT 				));
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_MONSTER 		,   new NGCResPEWorldBossMonster		(PROC_ELEM_TYPE.MONSTER 			));
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_SCENE	 		,   new NGCResPEWorldBossScene			(PROC_ELEM_TYPE.COM_SCENE 			));
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_MAP 			,   new NGCResPEWorldBossMap			(PROC_ELEM_TYPE.MAP 				));
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_SOUND 		,   new NGCResPEWorldBossSound			(PROC_ELEM_TYPE.SOUND 				));
		procElemList.Add((int)PROC_ELEM_ID.WORLD_BOSS_UI 			,   new NGCResPEWorldBossUI				(PROC_ELEM_TYPE.UI 					));
		// World_Boss		

		// PVP
		procElemList.Add((int)PROC_ELEM_ID.PVP_CHARACTER      	 	, 	new NGCResPEPvPCharacter			(PROC_ELEM_TYPE.CHARACTER));
		procElemList.Add((int)PROC_ELEM_ID.PVP_DATA      		 	, 	new NGCResPEPvPData					(PROC_ELEM_TYPE.DATA));
		procElemList.Add((int)PROC_ELEM_ID.PVP_SCENE      		 	, 	new NGCResPEPvPScene				(PROC_ELEM_TYPE.COM_SCENE));
		procElemList.Add((int)PROC_ELEM_ID.PVP_SOUND      		 	, 	new NGCResPEPvPSound				(PROC_ELEM_TYPE.SOUND));
		procElemList.Add((int)PROC_ELEM_ID.PVP_EFFECT      		 	, 	new NGCResPEPvPEffect				(PROC_ELEM_TYPE.EFFECT));
		procElemList.Add((int)PROC_ELEM_ID.PVP_MAP      		 	, 	new NGCResPEPvPMap				    (PROC_ELEM_TYPE.MAP));
		procElemList.Add((int)PROC_ELEM_ID.PVP_PROJECTILE      		, 	new NGCResPEPvPProjectile			(PROC_ELEM_TYPE.PROJECTILE));
		
		procElemList.Add((int)PROC_ELEM_ID.LOADING_TEXTURE_PVP			,	new NGCResPELoadingPvPTexture			(PROC_ELEM_TYPE.TEXTURE				));
		// PVP
		
		
		// 프로세스 셋 리스트 구성
		procSetList.Add((int)PROC_SET_TYPE.SCENE_INTRO			,		new ZENREROResPSIntro				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_PATCH			,		new NGCResPSPatch				()); 
		procSetList.Add((int)PROC_SET_TYPE.SCENE_LOAD_DATA		,		new ZENREROResPSLoadData			()); 
		procSetList.Add((int)PROC_SET_TYPE.COMMON_DATA			,		new NGCResPSCommonData			());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_LOGIN			,		new ZENREROResPSLogin				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_CHARACTER		,		new NGCResPSCharacter			());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_LOBBY			,		new ZENREROResPSLobby				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_JINN_PVP		,		new ZENREROResPSJinnPvP				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_LOADING		,		new ZENREROResPSLoading				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_IN_GAME		,		new NGCResPSInGame				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_DEFENSE		,		new NGCResPSDefense				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_WORLD_BOSS		,		new NGCResPSWorldBoss			());
		
		procSetList.Add((int)PROC_SET_TYPE.SCENE_PVP			,		new NGCResPSPvP				());
		procSetList.Add((int)PROC_SET_TYPE.SCENE_LOADING_PVP	,		new ZENREROResPSLoadingPvP		());
		
		// 프로세스 셋 초기화
		if(procSetList.Initialize() == false)
		{
			// A failed set initialization makes Initialize return false before isInit is set.
			return false;
		}
		
		return true;
	}
	
	// DownloadAsset 의 다운로드 완료 시 처리될 callbackfunction.
	private void CallBackCompleteDownloadAsset(FLAssetBundleInfo asset)
	{
		// FLResourceMgr calls this for each completed asset, and the asset always goes to the
		// downloading set, never directly to the current one.
		NGCResProcSet procSet = procSetList.DownloadingProcSet;
		procSet.AddAsset(asset);
	}

	// assetbundle 만 해당
	public IEnumerator SetDependencyData(PROC_ELEM_TYPE elemType)
	{
		// Element types that map to END load without any category file.
		yield return mono.StartCoroutine(SetDependencyData(GetAssetResType(elemType)));
	}
	
	public IEnumerator SetDependencyData(Constants.RESOURCE_TYPE resType)
	{
		// Category files exist only for asset bundle loading, and END means the category has no
		// file.
		if (Instance.ResourceLoadType != FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE || resType == Constants.RESOURCE_TYPE.END)
		{
			yield break;
		}
		
		// Only one category file is held at a time. A caller that has not released the previous
		// file gets this error, and no new file is loaded.
		if (m_ABCategoryFileAsset != null)
		{
			Instance.error = "ABCategoryFileAsset have already downloaded. you must release current the asset before downloading new asset in DependencyData";
			yield break;
		}
		
		// All map variants share the folder "MAP" but keep their full name in the file: MAP_02
		// gives the path <root>/MAP and the file SystemData_Res_MAP_02.prefab.unity3d.
		string ResType = resType.ToString();
		if (ResType.Contains("MAP") == true)
		{
			ResType = "MAP";
		}
		
		string path 		= string.Format("{0}/{1}", FLResourceMgr.Instance.rootPath(), ResType);
		string fileName		= string.Format("SystemData_Res_{0}.prefab.unity3d", resType.ToString());
		
		// The flag is raised only around this load and lowered before the error check, so it never
		// stays set after a failure.
		FLResourceMgr.Instance.IsDownloadingABCategoryFile = true;
		
		yield return mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, fileName));

		FLResourceMgr.Instance.IsDownloadingABCategoryFile = false;
		
		if(string.IsNullOrEmpty(Instance.error) == false)
		{
			Instance.error += "in DependencyData";
			yield break;
		}
		
		// Kept until ReleaseDependencyData. While it is non-null, further SetDependencyData calls
		// are refused.
		m_ABCategoryFileAsset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileName);
		if(m_ABCategoryFileAsset == null)
		{
			Instance.error = "error not found Asset in DependencyData";
			yield break;
		}
		
		// The category data is a component on the loaded prefab.
		GameObject dataPrefab	= m_ABCategoryFileAsset.GetRef() as GameObject;
		ABTool_CategoryFile abCategoryFile = dataPrefab.GetComponent<ABTool_CategoryFile>();
		
		if(abCategoryFile == null)
		{
			Instance.error = "not found component in DependencyData";
			ReleaseDependencyData();
			yield break;
		}
		
		// From here on, FLResourceMgr resolves dependencies with this file until
		// ReleaseDependencyData clears it.
		FLResourceMgr.Instance.ABCategoryFile		= abCategoryFile;
		FLResourceMgr.Instance.IsUsingDependency	= true;
	}
	
	public void ReleaseDependencyData()
	{
		// Nothing happens if no category file is held, so a second call is harmless.
		// IsUsingDependency is left as it is; the DownloadAdditional coroutines set it to false
		// themselves after releasing.
		if(Instance.ResourceLoadType == FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE && m_ABCategoryFileAsset != null)
		{
			Instance.UnLoad(m_ABCategoryFileAsset, false);
			m_ABCategoryFileAsset = null;
			FLResourceMgr.Instance.ABCategoryFile = null;
		}
	}
	
	public AssetBundleResToolDefine.RESOURCE_TYPE GetAssetResType(PROC_ELEM_TYPE elemType)
	{
		// Map categories depend on runtime state: a running PvP game takes precedence, then the
		// selected map's type and theme decide. Story themes other than 1 to 4, an unlisted map
		// type, or no selected map leave the switch through the break and end as END.
		switch (elemType)
		{
			case PROC_ELEM_TYPE.COM_TEXT							:	return Constants.RESOURCE_TYPE.DATA;
			case PROC_ELEM_TYPE.COM_SYSTEM_DATA						: 	return Constants.RESOURCE_TYPE.DATA;
			case PROC_ELEM_TYPE.COM_TUTORIAL							:	return Constants.RESOURCE_TYPE.END;
			case PROC_ELEM_TYPE.COM_SCENE							: 	return Constants.RESOURCE_TYPE.SCENE;
			case PROC_ELEM_TYPE.CHARACTER							: 	return Constants.RESOURCE_TYPE.END;
			case PROC_ELEM_TYPE.SOUND								: 	return Constants.RESOURCE_TYPE.SOUND;
			case PROC_ELEM_TYPE.COM_SHADER							:	return Constants.RESOURCE_TYPE.SHADER;
			case PROC_ELEM_TYPE.EFFECT								: 	return Constants.RESOURCE_TYPE.FX;
			case PROC_ELEM_TYPE.MAP									: 	
				{
					// This is checked before the selected map, so during PvP the map type of the
					// selected map is ignored.
					if (NGCPvPMgr.Instance.InGame != null)	return Constants.RESOURCE_TYPE.MAP_PVP;
					
					NGCMap map = NGCMapMgr.Instance.GetSelMap();
					if (map != null)
					{
						if (map.MapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
						{
							return Constants.RESOURCE_TYPE.MAP_EVENT;
						}
						else if (map.MapType == DefineNGCGamePlay.MAP_TYPE.STORY)
						{
							// Story maps pick their category from the theme number; theme 3, for
							// instance, gives MAP_03.
							switch (map.ThemeID)
							{
							case 1 :	return Constants.RESOURCE_TYPE.MAP_01; 
							case 2 :	return Constants.RESOURCE_TYPE.MAP_02; 
							case 3 :	return Constants.RESOURCE_TYPE.MAP_03; 
							case 4 :	return Constants.RESOURCE_TYPE.MAP_04; 
							}
						}
						else if (map.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL)
						{
							return Constants.RESOURCE_TYPE.MAP_TUTORIAL;
						}
						else if (map.MapType == DefineNGCGamePlay.MAP_TYPE.WORLD)
						{
							return Constants.RESOURCE_TYPE.MAP_WORLDBOSS;
						}
						else if (map.MapType == DefineNGCGamePlay.MAP_TYPE.DEFENSE)
						{
							return Constants.RESOURCE_TYPE.MAP_DEFENSE;
						}
						else if (map.MapType == DefineNGCGamePlay.MAP_TYPE.PVP)
						{
							return Constants.RESOURCE_TYPE.MAP_PVP;
						}
					}
				}
				break;
			case PROC_ELEM_TYPE.MONSTER								: 	return Constants.RESOURCE_TYPE.MONSTER;
			case PROC_ELEM_TYPE.PROJECTILE							: 	return Constants.RESOURCE_TYPE.END;
			case PROC_ELEM_TYPE.DATA								: 	return Constants.RESOURCE_TYPE.DATA;
			case PROC_ELEM_TYPE.UI									: 	return Constants.RESOURCE_TYPE.UI;
			case PROC_ELEM_TYPE.TEXTURE								: 	return Constants.RESOURCE_TYPE.IMAGE;
			case PROC_ELEM_TYPE.UI_ETC								:	return Constants.RESOURCE_TYPE.UI;
		}
		
		// END tells SetDependencyData to skip loading a category file.
		return Constants.RESOURCE_TYPE.END;
	}
	
	// 인게임에서 다운받을 시그널 처리부 업데이트
	public void UpdateTextureLoad()
	{
		// Called repeatedly to poll the queue. It starts at most one queued texture, and only when
		// no set or prefab download is active and no texture is in flight.
		if(Instance.IsDownloading == false &&
			m_TextureLoadList.Count > 0 &&
			m_IsDownalodTexture == false)
		{
			m_IsDownalodTexture = true;
			
			// Peek rather than Dequeue: the request stays at the head until LoadResultTexture
			// removes it, so each result is matched to the request that was started.
			TextureLoadInfo info = m_TextureLoadList.Peek();
			
			// Forcing the load stops it from being queued again; LoadResultTexture receives the
			// result.
			LoadTextureWithoutProset(info.resGroupType, info.name, LoadResultTexture, true);	
		}
	}
	
	bool m_IsDownalodTexture = false;
	
	// 인게임에서 다운받을 텍스처 큐에 넣기
	
	Queue<TextureLoadInfo> m_TextureLoadList = new Queue<TextureLoadInfo>();
	
	/// <summary>
	/// The in-flight flag is cleared first, so the next UpdateTextureLoad can start the following
	/// request even if func starts new work.
	/// </summary>
	private void LoadResultTexture(string err, FLAssetBundleInfo asset)
	{	
		m_IsDownalodTexture = false;
		TextureLoadInfo info = m_TextureLoadList.Dequeue();
		info.func(err,asset);

		if (resetLoadTexture)
		{
			resetLoadTexture = false;
			// Drops the requests queued behind the one just delivered.
			m_TextureLoadList.Clear();
		}
	}
	
	/// <summary>
	/// Checks every 0.1 seconds until no texture is in flight, then clears the reset flag. If a
	/// texture was in flight, LoadResultTexture has already emptied the queue by the time this loop
	/// ends.
	/// </summary>
	public IEnumerator ResetLoadTextureWithoutProsetIE()
	{
		resetLoadTexture = true;
		while(true)
		{
			if(m_IsDownalodTexture == false)
			{
				resetLoadTexture = false;
				break;
			}
			
			yield return new WaitForSeconds(0.1f);
		}
		
		yield return null;
	}
	
	/// <summary>
	/// This check has a side effect: for the listed types it also switches FLResourceMgr's
	/// dependency use off before returning true.
	/// </summary>
	public bool checkNoDependency(PROC_ELEM_TYPE type_)
	{
		if(type_ == PROC_ELEM_TYPE.COM_SYSTEM_DATA
					|| type_ == PROC_ELEM_TYPE.COM_TEXT
					|| type_ == PROC_ELEM_TYPE.DATA
					|| type_ == PROC_ELEM_TYPE.COM_SCENE
					|| type_ == PROC_ELEM_TYPE.SOUND
					|| type_ == PROC_ELEM_TYPE.MONSTER
					|| type_ == PROC_ELEM_TYPE.COM_SHADER
		)
		{
			FLResourceMgr.Instance.IsUsingDependency = false;
			return true;
		}
		
		return false;
	}
	
	public void DownLoadAdditionalInGameToCurrentSet(DelegateBaseFunc finishCallBack = null)
	{
		mono.StartCoroutine(DownloadAdditional_InGame(finishCallBack));
	}
	
	/// <summary>
	/// Runs in a fixed order: monsters, then effects, then sounds. Only the effect step loads a
	/// category file, and that file is released before sounds start.
	/// </summary>
	private IEnumerator DownloadAdditional_InGame(DelegateBaseFunc finishCallBack)
	{
		// Monsters load without dependency data.
		FLResourceMgr.Instance.IsUsingDependency = false;
		
		NGCResProcElem procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.MONSTER);
		
		yield return mono.StartCoroutine(procElem.DownloadAdditional());
		
		// The set's memory is released after each element's download.
		procElem.ProcSet.ReleaseMemory();
		
		// Runs once monsters are present and before effects load.
		NGCInGameStoryModeMgr.Instance.SetItemToMonster();
		
		procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.EFFECT);
		
		
		yield return mono.StartCoroutine(Instance.SetDependencyData(procElem.ElemType));
		// A failed category load ends the coroutine here. The sound step is skipped and
		// finishCallBack is not called.
		if(string.IsNullOrEmpty(error) == false)
		{
			yield break;
		}
		
		yield return mono.StartCoroutine(procElem.DownloadAdditional());
		
		ReleaseDependencyData();
		
		procElem.ProcSet.ReleaseMemory();
		
		// ReleaseDependencyData leaves this flag alone, so it is cleared here before the sound
		// step.
		FLResourceMgr.Instance.IsUsingDependency = false;
		
		procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.SOUND);
		
		yield return mono.StartCoroutine(procElem.DownloadAdditional());
		
		procElem.ProcSet.ReleaseMemory();
		
		// Only the in-game version sets up the UI texture loader.
		NGCUIInGameMgr.root.InitTextureLoader();
		
		if(finishCallBack != null) finishCallBack();
		
		yield break;
	}
	
	public void DownLoadAdditionalDefenseToCurrentSet(DelegateBaseFunc finishCallBack = null)
	{
		mono.StartCoroutine(DownloadAdditional_Defense(finishCallBack));
	}
	
	/// <summary>
	/// Follows the same sequence as DownloadAdditional_InGame, without the monster item step and
	/// the texture loader setup.
	/// </summary>
	private IEnumerator DownloadAdditional_Defense(DelegateBaseFunc finishCallBack)
	{
		FLResourceMgr.Instance.IsUsingDependency = false;
		
		NGCResProcElem procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.MONSTER);
		
		yield return mono.StartCoroutine(procElem.DownloadAdditional());
		
		procElem.ProcSet.ReleaseMemory();
		
		procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.EFFECT);
		
		
		yield return mono.StartCoroutine(Instance.SetDependencyData(procElem.ElemType));
		if(string.IsNullOrEmpty(error) == false)
		{
			yield break;
		}
		
		yield return mono.StartCoroutine(procElem.DownloadAdditional());
		
		ReleaseDependencyData();
		
		procElem.ProcSet.ReleaseMemory();
		
		FLResourceMgr.Instance.IsUsingDependency = false;
		
		procElem = procSetList.CurProcSet.GetProcElem(PROC_ELEM_TYPE.SOUND);
		
		yield return mono.StartCoroutine(procElem.DownloadAdditional());
		
		procElem.ProcSet.ReleaseMemory();
		
		if(finishCallBack != null) finishCallBack();
		
		yield break;
	}
	
	/************************************************************
	 * Building Block for Res
	 ************************************************************/
	// Singleton
	private static volatile NGCResMgr instance;
	
	/// <summary>
	/// The instance is created on first access without a lock; the private constructor keeps other
	/// code from creating a second one.
	/// </summary>
	public static NGCResMgr Instance
	{
		get { 
			if (instance == null) {
				instance = new NGCResMgr();
			}
			return instance;
		}
	}	
	private NGCResMgr() {}
	
	// 언어 종류
	private DefineSystem.NGC_LANGUAGE_NATION_TYPE nationType
	{
		// Read again on every call, so file names follow language changes made in the options.
		get { return NGCGameDocument.Instance.Option.LanType; }
	}
	
	/// <summary>
	/// Elements keyed by PROC_ELEM_ID and sets keyed by PROC_SET_TYPE, both filled by RegisterSet.
	/// </summary>
	private NGCResProcElemList		procElemList		= new NGCResProcElemList();
	private NGCResProcSetList			procSetList			= new NGCResProcSetList();
	
	private bool					isInit				= false;
	private bool					isDownloading		= false;
	/// <summary>
	/// Number of open download references behind IsDownloading.
	/// </summary>
	private int						refIsDownloadingCnt	= 0;
	/// <summary>
	/// The host for every coroutine this class starts; it is null until Initialize sets it.
	/// </summary>
	private MonoBehaviour			mono				= null;
	private float					progress			= 0.0f;
	private FL_RESOURCE_LOAD_TYPE	resourceLoadType	= FL_RESOURCE_LOAD_TYPE.RESOURCE;
	private NGCResText				resText				= new NGCResText();
	
	/// <summary>
	/// Set by Initialize; GetSceneName searches this list.
	/// </summary>
	private List<NGCSystemSceneInfo>	sceneInfoList;
	
	// Quality Type
	private DefineSystem.NGC_HW_QUALITY 	qualityType;
	
	// script.
	public MonoBehaviour Mono
	{
		get { return mono; }
	}

	// download
	public bool IsDownloading
	{
		get { return isDownloading; }
		// Counts nested download starts. Two true sets bring the count to 2; one false leaves 1,
		// and IsDownloading stays true; the second false reaches 0 and clears it. Further false
		// sets keep the count at 0.
		set 
		{ 
			if(value == true)
			{
				refIsDownloadingCnt++;
			}
			else
			{
				refIsDownloadingCnt --;
			}
 
			if(refIsDownloadingCnt < 0)
			{
				refIsDownloadingCnt = 0;
			}
			
			isDownloading = refIsDownloadingCnt == 0 ? false : true;
		}
	}
	
	/// <summary>
	/// Reports the progress of the set being downloaded, not of the current one.
	/// </summary>
	public float Progress
	{
		get { return procSetList.DownloadingProcSet.Progress; }
	}
	
	public FL_RESOURCE_LOAD_TYPE ResourceLoadType
	{
		get{ return resourceLoadType; }
	}
	
	/// <summary>
	/// Shared with FLResourceMgr, so an error left by any earlier load stays visible here until it
	/// is overwritten. The load coroutines check it right after each step.
	/// </summary>
	public string error
	{
		get	{	return FLResourceMgr.Instance.error;}
		set {	FLResourceMgr.Instance.error = value;}
	}

	public FLAssetBundleInfo LastDownlaodAsset
	{
		get { return FLResourceMgr.Instance.LastDownlaodAsset; }
	}
	
	// Quality Type
	public DefineSystem.NGC_HW_QUALITY QualityType
	{
		get{ return qualityType; }
		set {	qualityType = value; }
	}

	public bool IsInit
	{
		get { return isInit; }
	}
	
	public NGCResText ResText
	{
		get { return resText; }
	}
	
	public NGCResProcElemList ProcElemList
	{
		get { return procElemList; }
	}

	public NGCResProcSetList ProcSetList
	{
		get { return procSetList; }
	}
	
	
	// 에셋번들 미리 로딩을 위함
	private FLAssetBundleInfo m_ABCategoryFileAsset = null;
}
