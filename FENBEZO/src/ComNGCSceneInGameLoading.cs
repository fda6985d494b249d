/*
 * Shows the loading screen between the lobby and a play scene. On wake it fills the screen with
 * the map's loading image, card text, a random tip and the loading music, and it keeps itself
 * alive across the scene load. When the current resource set finishes, either LoadResultScene or
 * the story-book panel's callback calls LoadScene. LoadScene picks the play scene's resource set
 * from the play mode and passes that scene's LoadResultScene as the callback. Update moves the bar
 * with download progress, and ComNGCSceneInGame and ComNGCSceneJinnPvP destroy this object and the
 * loading UI once their own load completes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("BS/NG/Scene/InGameLoading")]
public class ComNGCSceneInGameLoading : ComNGCScene
{
	public enum LOAD_TYPE
	{
		NONE,
		IN_GAME,
		JIINN_PVP,
	}
	
	public static GameObject go = null;
	public static ComNGCSceneInGameLoading root = null;
	
	private SolriRel.FLAssetBundleInfo assetBackground;
	
	protected override void OnAwake()
	{
		go = this.gameObject;
		root = this;
		
		ComNGCApp.root.CurScene = this;
		
		this.sceneID = DefineSystem.NGC_SCENE_ID.IN_GAME_LOADING;

		// Keeps this object through the next scene load, so it stays until a play scene destroys
		// it.
		DontDestroyOnLoad(this);
		
		// The UI camera stays off while a story book may be shown. It is turned on below when
		// there is no story book, or later in LoadScene.
		NGCUIInGameLoadingMgr.root.uiCamera.enabled = false;
		
		NGCResPELoadingTexture pe = (NGCResMgr.Instance.GetCurrentProSet().GetProcElem(NGCResMgr.PROC_ELEM_TYPE.TEXTURE) as NGCResPELoadingTexture);
		// Each missing piece (the element, its image info, its asset) is reported to Bugsnag with
		// the selected map id. Loading then carries on with a null texture or blank card text.
		if(pe == null)
		{
			string str = string.Format("map id = {0}", NGCMapMgr.Instance.GetSelMap().DBMap.ID);
			Bugsnag.AddToTab("Message", "OnAwake in ComNGCSceneInGameLoading(1) , pe is null", str);
			Bugsnag.Notify(new System.NullReferenceException());
		}
		
		if(pe != null && pe.LoadImgInfo == null)
		{
			string str = string.Format("map id = {0}", NGCMapMgr.Instance.GetSelMap().DBMap.ID);
			Bugsnag.AddToTab("Message", "OnAwake in ComNGCSceneInGameLoading(2) , pe.LoadImgInfo is null", str);
			Bugsnag.Notify(new System.NullReferenceException());
		}
		
		if(pe != null && pe.GetAsset() == null)
		{
			string str = string.Format("map id = {0}", NGCMapMgr.Instance.GetSelMap().DBMap.ID);
			Bugsnag.AddToTab("Message", "OnAwake in ComNGCSceneInGameLoading(3) , pe.GetAsset() is null", str);
			Bugsnag.Notify(new System.NullReferenceException());
		}
		
		
		Texture tex = (pe != null) ? pe.GetAsset() as Texture : null;
		NGCUIInGameLoadingMgr.root.backgroundTex.mainTexture = tex;
		
		// The bar starts empty, and Update fills it during downloads.
		NGCUIInGameLoadingMgr.root.loadingBarImg.fillAmount = 0f;
		
		if(pe != null && pe.LoadImgInfo != null)
		{
			NGCDataLoadImgInfo dataInfo = pe.LoadImgInfo;
			NGCUIInGameLoadingMgr.root.cardAttributeLab.text = SolriRel.FLLocalizeMgr.Instance.Find(dataInfo.cardAttributeTextID);
			NGCUIInGameLoadingMgr.root.cardNameLab.text = SolriRel.FLLocalizeMgr.Instance.Find(dataInfo.cardNameTextID);
			NGCUIInGameLoadingMgr.root.cardSkillContentLab.text = SolriRel.FLLocalizeMgr.Instance.Find(dataInfo.cardContentTextID);
		}
		
		// Random Game Tip.
		int gameTipCount = NGCDataMgr.Instance.DataVar.loadImage.tipText.Count;
		if(gameTipCount > 0)
		{
			// The int overload of Random.Range excludes the upper bound, so with 3 tips the index
			// is 0, 1 or 2. The count check above keeps this from running on an empty list.
			int randTipCount = UnityEngine.Random.Range(0, NGCDataMgr.Instance.DataVar.loadImage.tipText.Count);
			NGCUIInGameLoadingMgr.root.gameTip.text = SolriRel.FLLocalizeMgr.Instance.Find(NGCDataMgr.Instance.DataVar.loadImage.tipText[randTipCount]);
		}

		if(null != ComLobbySound.root)
		{
			ComLobbySound.root.PlayLobbySound((int)DefineSystem.LOBBY_SOUND.LOBBY_SOUND_IN_GAME_LOADING);
		}
		
		List<int> storyBookIDs = NGCMapMgr.Instance.GetSelMap().DBMap.StoryBookIDs;

		if(storyBookIDs != null && storyBookIDs.Count > 0)
		{
			// Only the first story book ID is shown, and LoadScene is handed over as the panel's
			// completion callback.
			BSModalDlgMgr.root.storyBookPanel.Startup(storyBookIDs[0], LoadScene);
		}
		else
		{
			NGCUIInGameLoadingMgr.root.uiCamera.enabled = true;
		}
	}
	
	void OnDestroy() 
	{
		go = null;
		root = null;
		
		// CurScene is cleared only if it still points here, because the next scene's OnAwake may
		// already have registered itself.
		if(ComNGCApp.root != null && ComNGCApp.root.CurScene == this)
		{
			ComNGCApp.root.CurScene = null;
		}
	}
	protected override void OnTerminate()
	{
	}
	
	private void Fail(string err) 
	{
	}

	/// <summary>
	/// Called when the current set finishes loading. With no story book this starts LoadScene. With
	/// one, the story-book panel's callback starts it instead, so this method does not start it a
	/// second time.
	/// </summary>
	public static void LoadResultScene(string error)
	{
		if(string.IsNullOrEmpty(error))
		{
			List<int> storyBookIDs = NGCMapMgr.Instance.GetSelMap().DBMap.StoryBookIDs;
			
			if(storyBookIDs == null || storyBookIDs.Count <= 0)
			{
				root.LoadScene();
			}
		}
		else
		{
			// On failure the error code is reported and no scene load follows.
			NGCErrorCodeMgr.Instance.Process((int)DefineSystem.CLIENT_FATAL_ERROR.LOAD_INGAME_DATA_FAIL, null, null);
			
		}
	}

	/// <summary>
	/// Turns the UI camera on, resets the tutorial skip and screen lock, and then loads the
	/// resource set that matches the play mode.
	/// </summary>
	private void LoadScene()
	{
		NGCUIInGameLoadingMgr.root.uiCamera.enabled = true;

		if(null != TutorialMgr.Instance.UIMgr)
		{
			TutorialMgr.Instance.UIMgr.ResetTutorialInGameSkip();
		}

		if(TutorialMgr.Instance.IsReadyMgr)
		{
			TutorialMgr.Instance.ScreenLock = false;
		}
		
		// Story, special and tutorial modes share the in-game scene. Any mode not matched below
		// falls through to the SCENE_JINN_PVP set.
		if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY ||
		   NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL ||
		   NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL)
		{
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_IN_GAME, ComNGCSceneInGame.LoadResultScene, true, false);
		}
		else if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.DEFENSE)
		{
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_DEFENSE, ComNGCSceneDefense.LoadResultScene, true, false);
		}
		else if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.WORLD_BOSS)
		{
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_WORLD_BOSS, ComNGCSceneWorldBoss.LoadResultScene, true, false);
		}
		else if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.PVP)
		{
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_PVP, ComNGCScenePvP.LoadResultScene, true, false);
		}
		else
		{
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_JINN_PVP, ComNGCSceneJinnPvP.LoadResultScene, true, false);
		}
	}

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The bar moves only while a download runs, so between downloads it keeps its last value.
		if(NGCUIInGameLoadingMgr.root != null)
		{
			if(NGCResMgr.Instance.IsDownloading == true)
			{
				NGCUIInGameLoadingMgr.root.loadingBarImg.fillAmount = NGCResMgr.Instance.Progress;
			}
		}
	}
}
