using UnityEngine;
using System.Collections;
using System.Collections.Generic;
namespace SolriRel
{
public class MySceneMobileMgr
{
	private ComMyAppMobile comApp = null;
	private List<MyLoadSceneInfo> loadSceneInfoList = new List<MyLoadSceneInfo>();
	private AsyncOperation async = null;


	public MySceneMobileMgr( ComMyAppMobile comApp, List<MyLoadSceneInfo> loadSceneInfoList )
	{
		this.comApp = comApp;
		this.loadSceneInfoList = loadSceneInfoList;
	}//end func SceneMgr


	public MySceneMobileMgr( ComMyAppMobile comApp )
	{
		this.comApp = comApp;
	}//end func SceneMgr


	public ComMyAppMobile ComApp
	{
	  	get
	  	{
	    	return comApp;
	  	}//end get
	}//end prop ComApp


	public float Progress
	{
		get
		{
			if( async == null )
				return -1;

			return async.progress;
		}//end get
	}//end prop Progress


	public bool IsDone
	{
		get
		{
			if( async == null )
				return false;

			return async.isDone;
		}//end get
	}//end prop IsDone

	
	public AsyncOperation Async
	{
		get
		{
			return async;
		}//end get

		set
		{
			async = value;
		}//end set
	}//end prop Async


	private IEnumerator SceneProcess( MyLoadSceneInfo scene )
	{
		async = Application.LoadLevelAsync( scene.levelName );
		yield return async;

		GameObject sceneMainGO = GameObject.FindGameObjectWithTag( comApp.FunctionList.sceneMainTagName );
		if( sceneMainGO != null )
		{
			sceneMainGO.gameObject.SendMessage( comApp.FunctionList.strRMSLoadComplete );
		}//end if
	}//end func SceneProcess


	public IEnumerator LoadProcess( MyLoadSceneInfo scene )
	{	  
		async = Application.LoadLevelAsync( scene.loadLevelName );
		yield return async;        
#if UNITY_ANDROID
		comApp.LoadCompleteEvent();
#endif  
    }//end func LoadProcess


	private void Load( MyLoadSceneInfo scene )
	{
		if( scene.loadLevelName != null && scene.loadLevelName.Length > 0 )
		{
			comApp.StartCoroutine( LoadProcess( scene ) );
			Scene( scene );
		}//end if
		else
		{
			Scene( scene );
		}//end else

	}//end func Load


	public void Scene( MyLoadSceneInfo scene )
	{
		if( scene.levelName != null && scene.levelName.Length > 0 )
		{
			comApp.StartCoroutine( SceneProcess( scene ) );
		}//end if

	}//end func Scene


	public bool Load( int id )
	{
		if( 0 > id || id >= loadSceneInfoList.Count )
			return false;

		Load( loadSceneInfoList[id] );

		return true;
	}//end func Load


	public void Terminate()
	{
	}//end func Terminate
}//end class MySceneMobileMgr
}//end file MySceneMobileMgr.cs
