/*
 * Builds a character and map from inspector values and loads straight into play. Start loads
 * common data and keeps the object across scene loads, and OnGUI draws a download button until
 * loading succeeds. The button builds a character from the chosen TestChaInfo, equips its skills,
 * selects the map or mode and starts loading the matching scene resource set with Success as the
 * callback. Success runs that scene's ProcessWhenComplete. Update maps number keys to camera,
 * awake and auto hunt toggles and requests revival while the die panel is shown.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One character setup editable in the inspector; isUse marks the entry that the download button
/// picks.
/// </summary>
[System.Serializable]
public class TestChaInfo
{
    public bool isUse=false;
    public DefineNGCGamePlay.CHARACTER_CLASS chaClass;
    public int equipArmorID;
    public int equipWeaponID;
    public int level;
    
    public DefineNGCGamePlay.SKILL_ACTIVE_TYPE active1;
    public DefineNGCGamePlay.SKILL_ACTIVE_TYPE active2;
    public DefineNGCGamePlay.SKILL_BUFF_TYPE buff;
}

public class ComNGCSelectMap : MonoBehaviour
{
    public static ComNGCSelectMap root = null;

    public SolriRel.FL_RESOURCE_LOAD_TYPE loadType;
    public DefineNGCGamePlay.MAP_TYPE mapType;
    public int subType;
    /// <summary>
    /// Together with mapType and subType, this feeds GetWebIDFromMap; theme and map number are used
    /// only for STORY maps.
    /// </summary>
    public int themeID=0;
    public int mapNo;
    /// <summary>
    /// Passed to the world boss GameSetting for WORLD maps.
    /// </summary>
    public int worldBossNo;
    
    public ComNGCDBSystemUnitCollect commonSystemData;
    
    public List<TestChaInfo> chaInfos = new List<TestChaInfo>();
    
    /// <summary>
    /// Set by Success; once it is true, OnGUI draws nothing.
    /// </summary>
    private bool isDownloadComplete=false;
    
    void Awake()
    {
        root = this;
    }
    
	// Use this for initialization
	void Start () 
    {
        // Kept across scene loads, so the load callback and the key handling continue in the
        // loaded scene.
        DontDestroyOnLoad(this);
        
        if(NGCDataMgr.Instance.Load(0, commonSystemData.gameObject ) == false)
            return;
    }
	
	// Update is called once per frame
	void Update () 
    {
        // At most one of keys 4 to 8 is handled per frame, checked in that order; 8 toggles auto
        // hunt.
        if (Input.GetKeyDown("4")) 
        {
            ComNGCTPSLookTarget.root.ChangeTps(0);
        }
        else if (Input.GetKeyDown("5"))
        {
            BSControlMgr.Instance.ChangeQViewCameraView();
        }
        else if (Input.GetKeyDown("6"))
        {
            ComBSMainPlayer.root.BSCharacter.SetAwake(true);
        }
        else if (Input.GetKeyDown("7"))
        {
            ComBSMainPlayer.root.BSCharacter.SetAwake(false);
        }
        else if (Input.GetKeyDown("8"))
        {
            ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive = !ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive;
        }
        
        // While the die panel is active, a revival message is sent every frame;
        // DontRequireReceiver avoids an error when nothing handles it.
        if(NGCUIInGameMgr.root != null && NGCUIInGamePanelDie.root != null)
        {
            if(NGCUIInGamePanelDie.root.gameObject.activeSelf == true)
            {
                NGCUIInGameMgr.root.gameObject.SendMessage("RMUIEDieRevival", SendMessageOptions.DontRequireReceiver);
            }
        }
	
    }
    
    /// <summary>
    /// A null or empty error means success, and mapType picks which scene's ProcessWhenComplete
    /// runs, with SPECAIL sharing the story path. A non-empty error leaves the button visible.
    /// </summary>
    void Success(string err)
    {
        if(string.IsNullOrEmpty(err) == true)
        {
            if(mapType == DefineNGCGamePlay.MAP_TYPE.STORY || mapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
                ComNGCSceneInGame.ProcessWhenComplete();
            else if(mapType == DefineNGCGamePlay.MAP_TYPE.WORLD)
                ComNGCSceneWorldBoss.ProcessWhenComplete();
            else if(mapType == DefineNGCGamePlay.MAP_TYPE.DEFENSE)
                ComNGCSceneDefense.ProcessWhenComplete();
            
            isDownloadComplete = true;
        }
    }
    
    /// <summary>
    /// Releases the loaded data and all resources when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        NGCDataMgr.Instance.Clear();
        NGCResMgr.Instance.UnLoadAll();
    }
    
    void OnGUI()
    {
        if(isDownloadComplete == false)
        {
            if(NGCResMgr.Instance.IsDownloading == true && NGCResMgr.Instance.ProcSetList.DownloadingProcSet != null)
            {
                // Progress is shown only while a proc set is actually downloading.
                GUI.Label(new Rect(100, 100, 100, 50), NGCResMgr.Instance.Progress.ToString());
            }
            
            if (GUI.Button(new Rect(200, 100, 100, 100), "downlaod"))
            {
                // 캐쉬 버프
                List<NGCCashBuffData> cashBufflist = new List<NGCCashBuffData>();
				// Cash buffs are set from an empty list.
				NGCCharacterMgr.Instance.CashBuff.setData(cashBufflist.ToArray());

                // 캐릭터 특성치
                if(chaInfos.Count <= 0)
                        return;
                        
                // With no entries the button does nothing; otherwise the first entry with isUse
                // set wins, falling back to index 0.
                TestChaInfo curTestChaInfo = chaInfos[0];
                
                foreach(TestChaInfo eachChaInfo in chaInfos)
                {
                    if(eachChaInfo.isUse == true)
                    {
                        curTestChaInfo = eachChaInfo;
                        break;
                    }
                }
                
                // The character record carries level and class, with the armor and weapon IDs
                // serialized as JSON strings.
                NGCWCFWebAPICharacterVo charInfo = new NGCWCFWebAPICharacterVo();
                charInfo.Level = (short)curTestChaInfo.level;
                charInfo.Job = (short)curTestChaInfo.chaClass;
                
                NGCWCFWebAPIUserArmorVo armor = new NGCWCFWebAPIUserArmorVo();
                armor.ID = curTestChaInfo.equipArmorID;
                
                NGCWCFWebAPIUserWeaponVo weapon = new NGCWCFWebAPIUserWeaponVo();
                weapon.ID = curTestChaInfo.equipWeaponID;
                
                charInfo.ArmorItems = JsonFx.Json.JsonWriter.Serialize(armor);
                charInfo.WeaponItems = JsonFx.Json.JsonWriter.Serialize(weapon);
                
                // Skills and map setup run only if character creation succeeds; a failed skill
                // creation stops before any load starts.
                if( NGCCharacterMgr.Instance.CreateCharacter(charInfo, string.Empty , 0) == true)
                {
                    if( NGCCharacterMgr.Instance.CreateSkill() == false)
                        return;
                    // The two active skills go into slots 0 and 1.
                    NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill( curTestChaInfo.active1, 0 );
                    NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill( curTestChaInfo.active2, 1 );
                    NGCCharacterMgr.Instance.ChaSkillTree.EquipBuffSkill( 	curTestChaInfo.buff );

					NGCMapMgr.Instance.Initialize();

                    if(mapType == DefineNGCGamePlay.MAP_TYPE.STORY || mapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
                    {
                        // stroy, special
                        if(mapType == DefineNGCGamePlay.MAP_TYPE.STORY)
                        {
                            // Story maps use the theme and map number; special maps pass 0 for
                            // both.
                            NGCMapMgr.Instance.SelMapID = NGCWebConvertData.GetWebIDFromMap( mapType, subType, themeID, mapNo);
                        }
                        else
                        {
                            NGCMapMgr.Instance.SelMapID = NGCWebConvertData.GetWebIDFromMap( mapType, subType, 0, 0);
                        }
                        
                        NGCInGameStoryModeMgr.Instance.SetValueOnStageEntry(new NGCWCFWebResultMapStoryEntry());
                        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_IN_GAME, Success, true, true);
                    }
                    else if(mapType == DefineNGCGamePlay.MAP_TYPE.WORLD)
                    {
                        // world boss
                        NGCInGameWorldBossModeMgr.Instance.GameSetting("1", "1", 1, 1, worldBossNo, 10, 100, 100, 1, 1, 1, 1);

                        // The GameSetting call above uses fixed arguments apart from worldBossNo.
                        NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.WORLD_BOSS;
                        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_WORLD_BOSS, Success, true, true);
                    }
                    else if(mapType == DefineNGCGamePlay.MAP_TYPE.DEFENSE)
                    {
                        // defense
                        NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.DEFENSE;
                        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_DEFENSE, Success, true, true);
                    }
                }
            }
            
            if (GUI.Button(new Rect(200, 250, 100, 100), "clear"))
            {
                // Clears Unity's cached asset bundles.
                Caching.CleanCache();
            }
        }
    }
    
    /// <summary>
    /// Shows a gold HUD text with a fixed amount for the main player.
    /// </summary>
    void TestTextGold()
    {
        ComBSCharacter myCha = ComBSMainPlayer.root.BSCharacter;
        
        NGCUIInGamePanelPlay.CreateHudTextGetGold(myCha, 432);
        
    }
}
