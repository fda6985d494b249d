/*
 * Handles the end of loading for the JINN_PVP scene. On success it starts effects, unloads the
 * common data set, and destroys the loading UI and the loading scene, as ComNGCSceneInGame does
 * but at once, with no delay. On error it logs the message and raises a fatal error.
 */
using UnityEngine;

[AddComponentMenu("BS/NG/Scene/JinnPvP")]
public class ComNGCSceneJinnPvP : ComNGCScene
{
	public static GameObject go = null;
	public static ComNGCSceneJinnPvP root = null;
	
	protected override void OnAwake()
	{
		go = this.gameObject;
		root = this;
		
		ComNGCApp.root.CurScene = this;
		
		this.sceneID = DefineSystem.NGC_SCENE_ID.JINN_PVP;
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
	
	public static void LoadResultScene(string error)
	{
		if(string.IsNullOrEmpty(error))
		{
			SolriRel.FLEffectMgr.Instance.Start();
			NGCResProcSet procSet = NGCResMgr.Instance.ProcSetList.Get((int)NGCResMgr.PROC_SET_TYPE.COMMON_DATA);
			procSet.Unload();
			
			// Process Complete

			if(null != NGCUIInGameLoadingMgr.root)
			{
				GameObject.Destroy(NGCUIInGameLoadingMgr.root.gameObject);
			}
			
			if(null != ComNGCSceneInGameLoading.root)
			{			
				GameObject.Destroy(ComNGCSceneInGameLoading.root.gameObject);
			}		
		}
		else 
		{
			Debug.LogError(error);
			// Uses root.gameObject, so OnAwake must have set root before an error arrives.
			NGCErrorCodeMgr.Instance.ProcessClientFatalError(ERROR_CODE.ALL_RES_DOWNLOAD_FAILED, root.gameObject, true, null);
		}
	}
}
