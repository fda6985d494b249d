/*
 * Loads startup data through a chain of callbacks. Once this scene's set is loaded, it loads the
 * common data set, then the lobby background textures in a coroutine, then the ban text for the
 * option's language, and finally the login scene set. Any error stops the chain and reports a
 * fatal code through the error manager. Update shows resource progress on the login manager while
 * that manager exists.
 */
using UnityEngine;
using System;

[AddComponentMenu("BS/NG/Scene/LoadData")]
public class ComNGCSceneLoadData : ComNGCScene
{
	public static GameObject go = null;
	public static ComNGCSceneLoadData root = null;

	protected override void OnAwake()
	{
		go = this.gameObject;
		root = this;

		ComNGCApp.root.CurScene = this;

		this.sceneID = DefineSystem.NGC_SCENE_ID.LOAD_DATA;
	}

	void OnDestroy() 
	{
		go = null;
		root = null;
		
		if(ComNGCApp.root != null && ComNGCApp.root.CurScene == this)
		{
			ComNGCApp.root.CurScene = null;
		}
	}
	protected override void OnTerminate()
	{
	}
	
	public static void LoadResultScene(string err)
	{
		if(string.IsNullOrEmpty(err) == false)
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineSystem.CLIENT_FATAL_ERROR.LOAD_LOGIN_COMMON_DATA_FAIL, null, null);
		}
		else
		{	
			// The login progress display is optional, so it starts only when the login manager
			// exists. Common data loads either way.
			if(null != BSLoginMgr.root)
			{
				BSLoginMgr.root.StartLoadDataProgress();
			}
			// 기본 데이터 로드
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.COMMON_DATA, root.LoadResultCommonData, false, false);
		}
	}
	
	private void LoadResultCommonData(string err)
	{
		if(string.IsNullOrEmpty(err) == false)
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineSystem.CLIENT_FATAL_ERROR.LOAD_LOGIN_COMMON_TEXTURE_DATA_FAIL, null, null);
		}
		else
		{
			// The coroutine runs on this component, so Unity stops it if this object is destroyed
			// before the textures finish.
			StartCoroutine(ComNGCApp.root.LobbyBGTextureMgr.Load(LoadResultLobbyBGTextures));
		}
	}
	
	private void LoadResultLobbyBGTextures(string err)
	{
		if(string.IsNullOrEmpty(err) == false)
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineSystem.CLIENT_FATAL_ERROR.LOAD_LOGIN_COMMON_TEXTURE_DATA_FAIL, null, null);
		}
		else
		{
			// The ban text is chosen by the language type stored in the options.
			NGCResMgr.Instance.LoadBanText(NGCGameDocument.Instance.Option.LanType, LoadResultBanText, true);
		}
	}
	
	private void LoadResultBanText(string err)
	{
		if(string.IsNullOrEmpty(err) == false)
		{
			NGCErrorCodeMgr.Instance.Process((int)DefineSystem.CLIENT_FATAL_ERROR.LOAD_COMMON_BAN_TEXT_FAIL, null, null);
		}
		else
		{
			// 로그인 씬 로드
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOGIN, ComNGCSceneLogin.LoadResultScene, true, true);
		}
	}
	
	void Update()
	{
		if(BSLoginMgr.root != null)
		{
			// Reports the resource manager's overall progress every frame under one label,
			// whichever step of the chain is running.
			BSLoginMgr.root.SetProgress("Load Data", NGCResMgr.Instance.Progress);
		}
	}
}
