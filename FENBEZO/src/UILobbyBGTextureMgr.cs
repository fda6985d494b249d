/*
 * Loads the main lobby background and the story-mode background through two TextureLoader
 * instances and lets callers later apply them to UI textures. Load is a coroutine: init starts
 * both loads, each completion callback sets its own flag, and the loop polls every 0.1 seconds
 * until CheckCompleteLoad sees both flags or either loader reports an error. completeFunc runs
 * afterwards in both cases, with an empty message on success or both error strings on failure.
 */
using System.Collections;


public class UILobbyBGTextureMgr
{
	private const string lobbyBGFileName = "main_lobby_bg";			// 메인 로비 배경 이미지

	private const string lobbyStoryModeBGFileName = "MODE_STORY1";	// 메인 로비 배경 스토리 가이드 배경 이미지

	private bool isCompleteLoadBG = false;
	private bool isCompleteLoadStoryModeBG = false;
	private bool initialization = false;
	
	private TextureLoader textureLoaderBG = new TextureLoader();
	private TextureLoader textureLoaderStoryModeBG = new TextureLoader();

	public void Destroy()
	{
		release();
	}

	public TextureLoader LobbyStoryModeBGTextureLoader
	{
		get{ return textureLoaderStoryModeBG; }
	}

	public IEnumerator Load(DelegateResourceResultFunc completeFunc) 
	{
		string message = string.Empty;

		init();

		while (!initialization) 
		{
			if (!string.IsNullOrEmpty(textureLoaderBG.Error) || !string.IsNullOrEmpty(textureLoaderStoryModeBG.Error))
			{
				message = string.Format("{0}\n{1}", textureLoaderBG.Error, textureLoaderStoryModeBG.Error);
				// The failure is reported and the loop stops, so completeFunc still runs and
				// receives the error text.
				Bugsnag.Notify(new System.Exception(message));
				break;
			}

			CheckCompleteLoad();
			yield return new UnityEngine.WaitForSeconds(0.1f); 	
		}

		completeFunc(message);
	}

	// 초기화.
	private void init()
	{
		isCompleteLoadBG = false;
		isCompleteLoadStoryModeBG = false;
		// Flags are cleared before the loads start, so a completion callback fired during
		// SetTexture is not overwritten.
		initialization = false;

		// 로드.
		textureLoaderBG.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1);
		textureLoaderBG.SetTexture(lobbyBGFileName, null, CompleteLoadBG);

		textureLoaderStoryModeBG.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 2);
		textureLoaderStoryModeBG.SetTexture(lobbyStoryModeBGFileName, null, CompleteLoadStoryModeBG);
	}

	// 초기화 로드 완료 체크.
	private void CheckCompleteLoad()
	{
		if (isCompleteLoadBG && isCompleteLoadStoryModeBG)
		{
			initialization = true;
		}
	}

	// 메인 로비 배경 로드 완료 콜백함수.
	private void CompleteLoadBG()
	{
		isCompleteLoadBG = true;
	}

	// 메인 로비 스토리 모드 배경 로드 완료 콜백함수.
	private void CompleteLoadStoryModeBG()
	{
		isCompleteLoadStoryModeBG = true;
	}

	// 로비 배경 텍스처를 재설정.
	public void SetLobbyBGTexture(UITexture uiTexture)
	{
		textureLoaderBG.SetTexture (lobbyBGFileName, uiTexture, null);
	}

	// 스토리 모드 로비 배경 텍스처를 재설정.
	public void SetLobbyStoryModeBGTexture(string fileName, UITexture uiTexture, DelegateBaseFunc loadEndCBFunc=null)
	{
		textureLoaderStoryModeBG.SetTexture (fileName, uiTexture, loadEndCBFunc);
	}

	// 해제.
	private void release()
	{
		// After release both loaders are null, so this instance can't load or set textures again.
		textureLoaderBG.Destroy();
		textureLoaderBG = null;

		textureLoaderStoryModeBG.Destroy();
		textureLoaderStoryModeBG = null;

		// isCompleteLoad.
		isCompleteLoadBG = false;
		isCompleteLoadStoryModeBG = false;

		// initialization
		initialization = false;
	}
}
