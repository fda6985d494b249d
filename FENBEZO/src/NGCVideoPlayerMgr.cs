/*
 * Plays videos on Android. VideoPlayer is a static front that makes sure a "mediaWrapper"
 * GameObject exists. The mediaWrapper component on it holds the Java player object and passes
 * results to the caller's callback. mediaWrapper's static instance is set in Awake only on
 * Android, so on other platforms every mediaWrapper static call returns early. The enum overload
 * of play plays nothing.
 */
using UnityEngine;

// 비디오 출력 (Android)
public class VideoPlayer
{	
	public VideoPlayer ()
	{
	}
	
	public static void init()
	{
		
		// Reuses an existing wrapper found by name, so repeated init calls don't stack objects.
		GameObject goWrapper = GameObject.Find("mediaWrapper");
		
		if(goWrapper == null)
		{
			goWrapper = new GameObject("mediaWrapper");
			goWrapper.AddComponent<mediaWrapper>();
		}
	
		mediaWrapper.init();
	}
	
	// 비디오 플레이어 종료시 사용. 리소스 정리를 위해 호출.
	public static void dispose()
	{
		mediaWrapper.dispose();
	}
	
	public static void play(DefineVideo.VIDEO videoEnum, bool skipEnabled_, DelegateObjectFunc tmpresultPlayCBFunc = null)
	{
		if(tmpresultPlayCBFunc != null)
		{
			// This overload only reports null at once.
			tmpresultPlayCBFunc(null);
		}
	}

	// 플레이할 동영상 경로를 입력
	public static void play(string path_, bool skipEnabled_, DelegateObjectFunc tmpresultPlayCBFunc = null)
	{
		// Each play call rebuilds the Java player through init first.
		init();
	
		mediaWrapper.play(path_, skipEnabled_, tmpresultPlayCBFunc);
	}

}


public class mediaWrapper : MonoBehaviour
{
	public mediaWrapper ()
	{
	}
	
	static mediaWrapper g_inst = null;
	DelegateObjectFunc resultPlayCB;
	AndroidJavaObject MediaPlayerVideo;
	
	void Awake()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			g_inst = this;
		}
	}

	public static void init()
	{
		if(g_inst == null)
			return;
		
		// The old Java object is released before a new one is made, so only one exists at a time.
		dispose();	
		g_inst.MediaPlayerVideo = new AndroidJavaObject("com.cyletix.bratevia.AndroidPlugin.mediaWrapper");
	}

	public static void dispose()
	{
		if(g_inst == null)
			return;
		
		if(g_inst.MediaPlayerVideo != null)
		{
			g_inst.MediaPlayerVideo.Dispose();
			g_inst.MediaPlayerVideo = null;
		}
	}

	public static void play(string path_, bool skipEnabled_, DelegateObjectFunc tmpresultPlayCBFunc = null)
	{
		if(g_inst == null)
			return;
		
		// The callback is stored before the Java call so that either the catch below or onResult
		// can reach it.
		g_inst.resultPlayCB = tmpresultPlayCBFunc;
		
		if(g_inst.MediaPlayerVideo != null)
		{
			try
			{
				g_inst.MediaPlayerVideo.Call("play",path_, skipEnabled_);
			}
			catch(System.Exception)
			{
				// A failed Java call is reported as a null result.
				if(g_inst.resultPlayCB != null)
				{
					g_inst.resultPlayCB(null);
				}
			}
		}
	}
	
	void onResult(string msg)
	{
		if(g_inst == null)
			return;
		
		if(g_inst.resultPlayCB != null)
		{
			// The callback is not cleared, so later results go to the same one.
			g_inst.resultPlayCB(msg);
		}
	}

}
