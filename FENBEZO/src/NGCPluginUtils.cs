/*
 * Static wrappers that call Android Java plugin classes through AndroidJavaClass and pack the
 * results into small result objects: picture-folder images, memory figures, external storage
 * space, picture path, app signature and network type. GetHash digests the app's libunity.so
 * synchronously. GetClassdex is a coroutine that digests the APK's classes.dex and stores the text
 * in a static field. HASH_DEX reads that field, so it stays empty until the coroutine has
 * finished.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.IO;

/// <summary>
/// NGC 플러그인 유틸리티
/// </summary>
public class NGCPluginUtils
{
	/// <summary>
	/// Written only at the end of GetClassdex.
	/// </summary>
	private static string hashdex = string.Empty;

	public static string HASH_DEX
	{
		get { return hashdex; }
	}

	/// <summary>
	/// 디바이스의 사진 폴더의 이미지 정보를 가져온다.
	/// </summary>
 	/// <param name="dirName">저장될 소년단 장식용 사진들이 옵션만큼 들어 있는 디렉토리 명</param>
  	/// <param name="imgHeight">높이 용량 최적화</param>
 	/// <param name="imgWidth">넓이 용량 최적화</param>
 	/// <param name="fileExtensions">파일확장자</param>
	public static NGCPluginResultImageInfos GetImageInfoInPictureFolder(string dirName, int imgHeight, int imgWidth, string[] fileExtensions)
	{
		// The using blocks dispose the Java references once each call is done.
		using (AndroidJavaClass _javaClass = new AndroidJavaClass("com.cyletix.bratevia.util.Utils"))
		{
			using (AndroidJavaObject _javaObj = _javaClass.CallStatic<AndroidJavaObject>("GetImageInfoFromPictureFolder", dirName, imgHeight, imgWidth, fileExtensions))
			{
	 			int cnt = _javaObj.Call<int>("Count");
	 			
	 			// A count of zero or below yields null, not an empty result, so callers must check
	 			// for null.
	 			if (cnt <= 0)
	 				return null;
	 			
	 			NGCPluginResultImageInfos result = new NGCPluginResultImageInfos();
	 			
	 			for (int i=0; i<cnt; ++i)
	 			{
	 				// Each element is read by index. Its bytes and name are copied into a C# info
	 				// object before the Java reference is disposed.
	 				using (AndroidJavaObject _javaElementObj = _javaObj.Call<AndroidJavaObject>("Get", i))
					{
		 				byte[] bytes = _javaElementObj.Call<byte[]>("GetBinary");
		 				string name = _javaElementObj.Call<string>("GetName");
		 				
		 				result.Infos.Add(new NGCPluginImageInfo(bytes, name));
	 				}
	 			}
	 			 			
	 			return result;
 			}
		}
	}
	
	
	/// <summary>
	/// 핸드폰의 메모리 정보를 가져온다.
	/// </summary>
	public static NGCPluginResultMemoryInfos GetMemoryInfo()
	{
		NGCPluginResultMemoryInfos memoryInfo = new NGCPluginResultMemoryInfos(0, 0, 0, 0);
		
		using (AndroidJavaClass _javaClass = new AndroidJavaClass("com.cyletix.bratevia.util.System"))
		{			
			long totalMemory = _javaClass.CallStatic<long>("ToTalMemory");
			long maxMemory = _javaClass.CallStatic<long>("MaxMemory");
			long freeMemory = _javaClass.CallStatic<long>("FreeMemory");
			long allocatedMemory = _javaClass.CallStatic<long>("AllocatedMemory");
			
			// This replaces the zero-filled default once all four Java calls have returned.
			memoryInfo = new NGCPluginResultMemoryInfos(totalMemory, maxMemory, freeMemory, allocatedMemory);
		}
		
		return memoryInfo;
	}
		
	/// <summary>
	/// 사진 폴터의 경로명을 가져 온다. (/로 끝나게 경로명을 가져 온다.)
	/// </summary>
	public static string GetPictureFolderPathName()
  	{
		string pathName = null;
			
		using (AndroidJavaClass _javaClass = new AndroidJavaClass("com.cyletix.bratevia.util.Utils"))
		{
			// The trailing "/" lets callers append a file name directly. A null from Java still
			// gives "/", because string concatenation treats null as empty.
			pathName = _javaClass.CallStatic<string>("GetPictureFolderPathName") + "/";
		}
		
		return pathName;
	}
		
	
	/// <summary>
	/// SD카드의 정보를 얻어온다.
 	/// </summary>
  	public static NGCPluginResultSDCardSpace GetSpaceInfo()
  	{
		NGCPluginResultSDCardSpace space = new NGCPluginResultSDCardSpace(0,0,0);
		
		using (AndroidJavaClass _javaClass = new AndroidJavaClass("com.cyletix.bratevia.util.AvailableSpaceHandler"))
		{
			long spaceKB = _javaClass.CallStatic<long>("getExternalAvailableSpaceInKB");
			long spaceMB = _javaClass.CallStatic<long>("getExternalAvailableSpaceInMB");
			long spaceGB = _javaClass.CallStatic<long>("getExternalAvailableSpaceInGB");
			
			space = new NGCPluginResultSDCardSpace(spaceKB, spaceMB, spaceGB);
		}
	
	
		return space;
	}
	
	
	public static string GetSignature(string signature = null)
	{
		
		using(AndroidJavaClass _javaClass= new AndroidJavaClass("com.cyletix.bratevia.security.Util"))
		{
			string []_bytes = _javaClass.CallStatic<string[]>("GetAppSignature");
			
			// Only a one-element array is accepted, and any other shape gives null.
			if(_bytes == null || _bytes.Length != 1)
				return null;
			
			return _bytes[0];
		
			
		}
		
	}
	
	
	/// <summary>
	/// 현재 네트워크 상태를 알려준다. 
  	/// </summary>
	/// <returns>
	/// NETWORK_TYPE
	/// </returns>
	public static DefineSystem.NETWORK_TYPE GetNetwork()
	{
		using (AndroidJavaClass _javaClass = new AndroidJavaClass("com.cyletix.bratevia.util.Utils"))
		{
			// The int from Java is cast straight to the enum without a range check.
			return (DefineSystem.NETWORK_TYPE)_javaClass.CallStatic<int>("getNetworkType");
		}
	}
	
	///DBData 무결성 검사 패치 시 사용
	public static string GetHash()
	{
		 AndroidJavaClass _javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject _currentActivity = _javaClass.GetStatic <AndroidJavaObject> ("currentActivity");
 
        AndroidJavaObject _applicationInfo = _currentActivity.Call<AndroidJavaObject> ("getApplicationInfo");
        string nativeLibraryDir = _applicationInfo.Get <string> ("nativeLibraryDir");
 
        // Locates libunity.so in the app's native library directory.
        string _path = System.IO.Path.Combine (nativeLibraryDir, "libunity.so");
 
        FileStream _fs = new FileStream (_path, FileMode.Open, FileAccess.Read);
        SHA1CryptoServiceProvider _sha1 = new SHA1CryptoServiceProvider ();
        byte[] _hash = _sha1.ComputeHash (_fs);
        _fs.Close ();
 
        StringBuilder _sb = new StringBuilder ();
        for (int i = 0; i < _hash.Length; i++)
            _sb.Append (_hash[i].ToString ("x2"));		
         
        // SHA-1 gives 20 bytes, which become 40 lowercase hex characters. Their 40 UTF-8 bytes
        // Base64-encode to 56 characters.
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(_sb.ToString()));
	}
	
	///보안 패치 시 사용
	public static System.Collections.IEnumerator GetClassdex()
	{
		string url_scheme = "jar:file://";
		string apk_path = Application.dataPath;
		// Application.dataPath is the APK path on Android, so the "!/" form addresses the
		// classes.dex entry inside the archive.
		string separator = "!/";
		string entry = "classes.dex";
 
		// jar:file://{apkPath}!/{entry}
		string url = url_scheme + apk_path + separator + entry;
		WWW www = new WWW(url);
		// Yields until the read finishes, so this must run through StartCoroutine.
		yield return www;
		
		MD5 _md5 = new MD5CryptoServiceProvider();
		byte[] hash = _md5.ComputeHash(www.bytes);
		
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < hash.Length; i++)
		{
			sb.Append(hash[i].ToString("x2"));
		}
		
		// MD5 gives 16 bytes, or 32 hex characters. Those become 32 UTF-8 bytes, which
		// Base64-encode to 44 characters.
		hashdex = Convert.ToBase64String(Encoding.UTF8.GetBytes(sb.ToString()));
		
	}
	
}
