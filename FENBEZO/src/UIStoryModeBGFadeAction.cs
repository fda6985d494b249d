/*
 * Fades the story-mode lobby background out and loads a default image back in. A static flag,
 * raised by LoadEndCBFunc, is consumed by the next Update: the texture alpha is reset to 1, this
 * object's alpha tweens to 0 over one second, then Finish loads defaultFileName and restores
 * alpha.
 */
using UnityEngine;

public class UIStoryModeBGFadeAction : MonoBehaviour 
{
	public UITexture defaultUITexture;

	/// <summary>
	/// Static, so the first instance whose Update runs clears it and plays the fade.
	/// </summary>
	private static bool updateTweenAction = false;
	private static string defaultFileName = null;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (updateTweenAction) 
		{
			updateTweenAction = false;

			// defaultUITexture를 active상태가 아니라고 알림창이 출력되어.
			// global UITexture alpha setting			
			defaultUITexture.alpha = 1f;

			TweenAlpha tweenAlpha = TweenAlpha.Begin(this.gameObject, 1.0f, 0.0f);
			EventDelegate ed = new EventDelegate(this, "Finish");
			tweenAlpha.onFinished.Clear();
			tweenAlpha.onFinished.Add(ed);
		}	
	}

	public static void LoadEndCBFunc()
	{		
		updateTweenAction = true;	
	}

	public static void SetDefaultFileName(string fileName)
	{
		defaultFileName = fileName;
	}

	public void Finish()
	{
		ComNGCApp.root.LobbyBGTextureMgr.SetLobbyStoryModeBGTexture(defaultFileName, defaultUITexture, LoadEndDefaultBGCBFinc);
	}

	public void LoadEndDefaultBGCBFinc()
	{
		defaultUITexture.alpha = 1f;
	}
}
