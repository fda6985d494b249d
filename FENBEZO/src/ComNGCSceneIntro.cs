/*
 * Runs the first scene. When its resource set loads, it sends the startup statistics, plays the
 * logo movie in a coroutine and then loads the patch scene set. A load error terminates the app
 * instead.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("BS/NG/Scene/Intro")]
public class ComNGCSceneIntro : ComNGCScene
{
	public static GameObject go = null;
	public static ComNGCSceneIntro root = null;
	
	protected override void OnAwake()
	{
		go = this.gameObject;
		root = this;
		
		ComNGCApp.root.CurScene = this;
		
		this.sceneID = DefineSystem.NGC_SCENE_ID.INTRO;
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
	
	/// <summary>
	/// A non-empty error ends the app. The success path relies on the root that OnAwake set.
	/// </summary>
	public static void LoadResultScene(string err)
	{
		if(string.IsNullOrEmpty(err) == false)
		{
			ComNGCApp.root.Terminate();
		}
		else
		{
			root.LoadMovie();
		}
	}
	
	public void LoadMovie()
	{
		NGCStatisticsMgr.Instance.Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event.First_Game_Loading);
		
		NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Install);
		NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Open);
		NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Update);

		StartCoroutine(LoadMovieLogo());
	}
	
	private IEnumerator LoadMovieLogo()
	{
		// Waits for the movie coroutine to finish, with its controls hidden, before CallScene
		// starts loading the patch set.
		yield return StartCoroutine(BSUtilGamePlay.CoroutinePlayMovie("cyletix_logo.mp4", 2f, FullScreenMovieControlMode.Hidden));
		CallScene();
	}

	private void CallScene()
	{
		NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_PATCH, ComNGCScenePatch.LoadResultScene, true, true);
	}
	
}
