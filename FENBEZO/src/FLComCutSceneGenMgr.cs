/*
 * Registers the scene's cutscenes by idx and plays each one, fading between the main camera and
 * the cutscene through a full-screen GUITexture. PlayCutScene chooses the first step, and Update
 * then runs whatever step updateFunc points at. Each fade step hands over to the next once
 * elapsedTime reaches fadeInOutTime. The cutscene's own End calls EndCutScene, which either
 * finishes at once or starts the fade back to the main camera. Initialize must supply the main
 * camera before anything can play, and msgEventGO receives the start, skip, complete and relayed
 * messages.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("SolriRel/CutScene/FLComCutSceneGenMgr")]
public class FLComCutSceneGenMgr : MonoBehaviour {

	public static GameObject go = null;
	public static FLComCutSceneGenMgr root = null;
	
	public List<FLComCutSceneGen> cutSceneList = new List<FLComCutSceneGen>();
	/// <summary>
	/// Filled in Awake from cutSceneList, keyed by each entry's idx.
	/// </summary>
	private Dictionary<int, FLComCutSceneGen> cutSceneHash = new Dictionary<int, FLComCutSceneGen>();
	
	public float fadeInOutTime = 1.0f;
	
	public enum STATE { PLAY=0 , SKIP , END }
	private STATE curState = STATE.END;
	public STATE CurState
	{
		get { return curState;}
	}
	
	/// <summary>
	/// The cutscene with this idx starts at once, without the fade from the main camera.
	/// </summary>
	public int firstCutscene = 99;
	public GUITexture cutSceneBG;
	
	private GameObject mainCameraGO = null;
	private float elapsedTime = 0;
	private float progress = 0;
	
	/// <summary>
	/// True when the current cutscene started without a fade, so EndCutScene also ends it without
	/// one.
	/// </summary>
	private bool firstPlay = false;

	private FLComCutSceneGen curCutScene = null;
	public FLComCutSceneGen CurCutScene
	{
		get { return curCutScene;}
	}

	public GameObject msgEventGO;
	
	private delegate void DelegateCBUpdateFunc();
	/// <summary>
	/// The current per-frame step; it stays null until PlayCutScene sets it.
	/// </summary>
	private DelegateCBUpdateFunc updateFunc = null;

	private bool isCallInitialize = false;
	
	public void Initialize(GameObject mainCameraGO)
	{
		this.mainCameraGO = mainCameraGO;
		
		if (msgEventGO != null)
		{
			msgEventGO.SendMessage("OnInitialize", SendMessageOptions.DontRequireReceiver);
		}

		isCallInitialize = true;

	}
	
	void Awake()
	{
		go = this.gameObject;
		root = this;

		foreach (FLComCutSceneGen cutScene in cutSceneList)
		{
			if (cutScene == null)
				continue;

			// A repeated idx returns from Awake, so later entries are neither registered nor
			// deactivated, and the background setup below is skipped.
			if (cutSceneHash.ContainsKey(cutScene.idx) == true)
				return;
			
			if(cutScene != null)
			{
				cutSceneHash.Add(cutScene.idx , cutScene);
				cutScene.gameObject.SetActive(false);
			}
			
		}
		

		if(cutSceneBG != null )
		{			
			cutSceneBG.enabled = true;

			cutSceneBG.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			cutSceneBG.gameObject.SetActive(false);
	
			// Keeps Update from running until PlayCutScene enables the manager.
			this.enabled = false;
		}
	}
	
	void Start()
	{
		
	}
	
	public bool PlayCutScene_SceneBoss()
	{
		return PlayCutScene(99);
	}

	public bool PlayCutScene( int idx )
	{
		if (isCallInitialize == false)
		{
			return false;
		}

		if( cutSceneHash.ContainsKey( idx ) == false )
			return false;
		
		// A nonzero PlayCount refuses playback, so each cutscene plays once unless its PlayCount
		// is reset.
		if( cutSceneHash[idx].isUse == false || cutSceneHash[idx].PlayCount != 0 )
			return false;
		
		curCutScene = cutSceneHash[idx];
		curCutScene.PlayCount+=1;
		
		this.enabled = true;
		
		if( firstCutscene == idx )
		{
			updateFunc = UpdateNothing;
			
			SceneCameraEnabled(true);
			
			curCutScene.Play();
			firstPlay = true;
		}
		else
		{
			// The order is: fade to black over the main camera, swap cameras, fade in, then Play.
			updateFunc = UpdateMainCameraFadeOut;
	
			mainCameraGO.SetActive ( true );
		
			SceneCameraEnabled(false);

			cutSceneBG.gameObject.SetActive(true);
			// Alpha starts at zero, so the first fade goes from clear to black.
			cutSceneBG.color = new Color(0 , 0, 0, 0);
			
			firstPlay = false;
		}
	
		curState = STATE.PLAY;

		if (msgEventGO != null)
		{
			msgEventGO.SendMessage("OnCutSceneStart", this, SendMessageOptions.DontRequireReceiver);
		}

		return true;
	}
	
	/// <summary>
	/// Called from the cutscene's End, including when Skip triggers it. It ends immediately for
	/// firstPlay or idx 99; otherwise it runs the fade-out, camera swap and fade-in.
	/// </summary>
	public void EndCutScene()
	{
		//페이드 없이 바로 Mgr 끝냄.
		if( firstPlay == true || curCutScene.idx == 99 )
		{
			SceneCameraEnabled(false);
			End();
		}
		else
		{
			updateFunc = UpdateCurCamearaFadeOut;
		}
	}
	
	void Update()
	{
		updateFunc();
	}
	
	void UpdateMainCameraFadeOut()
	{
		
		elapsedTime += Time.deltaTime;
		// With fadeInOutTime 1.0 and elapsedTime 0.25, progress is 0.25, and that is used as the
		// background alpha.
		progress = elapsedTime / fadeInOutTime;
		
		if (elapsedTime >= fadeInOutTime)
		{
			updateFunc = UpdateCurCamearaFadeIn;
			
			elapsedTime = 0;
			progress = 0;
			mainCameraGO.SetActive ( false );

			SceneCameraEnabled(true);
		}
		else
		{
			SetBackgroundAlpha(progress);
		}
	}
	
	void UpdateCurCamearaFadeIn()
	{
		
		elapsedTime += Time.deltaTime;
		progress = elapsedTime / fadeInOutTime;
		
		if (elapsedTime >= fadeInOutTime)
		{
			updateFunc = UpdateNothing;
			
			elapsedTime = 0;
			progress = 0;

			SceneCameraEnabled(true);
			
			// The animation starts only after the fade-in completes, so the clip is never seen
			// under the black overlay.
			curCutScene.Play();
		}
		else
		{
			SetBackgroundAlpha(1-progress);
		}
	}
	
	void UpdateCurCamearaFadeOut()
	{	
		elapsedTime += Time.deltaTime;
		progress = elapsedTime / fadeInOutTime;
		
		if (elapsedTime >= fadeInOutTime)
		{
			updateFunc = UpdateMainCameraFadeIn;
			
			elapsedTime = 0;
			progress = 0;
	
			SceneCameraEnabled(false);
			mainCameraGO.SetActive ( true );
		}
		else
		{
			SetBackgroundAlpha(progress);
		}
	}
	
	void UpdateMainCameraFadeIn()
	{
		elapsedTime += Time.deltaTime;
		progress = elapsedTime / fadeInOutTime;
		
		if (elapsedTime >= fadeInOutTime)
		{
			End();
		}
		else
		{
			SetBackgroundAlpha(1-progress);
		}
	}
	
	void SetBackgroundAlpha(float progress)
	{
		cutSceneBG.color = new Color(cutSceneBG.color.r , cutSceneBG.color.g ,cutSceneBG.color.b , progress);
	}
	
	void UpdateNothing(){}
	
	public void Skip()
	{
		// Only acts in PLAY; switching to SKIP ignores repeated calls. It resets elapsedTime and
		// ends the current cutscene, which leads into EndCutScene.
		if( curState == STATE.PLAY )
		{
			curState = STATE.SKIP;
			elapsedTime = 0;
	
			if( curCutScene != null )
			{
				curCutScene.End();

				if (msgEventGO != null)
				{
					msgEventGO.SendMessage("OnSkip", this, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	void End()
	{
		curState = STATE.END;
		// Every finish restores the main camera, hides the overlay, disables the manager and sets
		// Time.timeScale back to 1.
		mainCameraGO.SetActive ( true );
		
		elapsedTime = 0;
		progress = 0;
		
		this.enabled = false;
		cutSceneBG.gameObject.SetActive(false);
		
		Time.timeScale = 1;

		if (msgEventGO != null)
		{
			msgEventGO.SendMessage("OnCutSceneComplete", this, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnDestroy()
	{
		// Clears the static references so no one reaches a destroyed manager.
		root = null;
		go = null;
	}
	
	public void SendMessageToEventGO(string funcMsg)
	{
		if ( msgEventGO != null)
		{
			msgEventGO.SendMessage(funcMsg , this , SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void SendMessageToEventGO(string funcMsg, string arg)
	{
		if ( msgEventGO != null)
		{
			msgEventGO.SendMessage(funcMsg, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	//컷신 스크립트를 활성화/비활성화
	private void SceneCameraEnabled(bool enabled)
	{
		//main은 컷신 스크립트를 안가짐.
		if (enabled == false && curCutScene.idx == 99)
			return;
		
		// For idx 99 this line runs only with true, so that object is activated here but never
		// deactivated.
		curCutScene.gameObject.SetActive(enabled);
	}
}
