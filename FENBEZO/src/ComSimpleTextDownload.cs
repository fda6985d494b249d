/*
 * Finds and fetches the newest resource list text from the CDN, using Unity WWW coroutines run on
 * PatchMgr's MonoBehaviour. It first requests the list named for the current client and resource
 * version, then tries version+1, +2 and so on until a request fails, and downloads the last
 * version that succeeded. The text is passed to completeCallback, which falls back to PatchMgr's
 * Test_ResourceListCallBack when none was given. If the first or the final request fails, a fatal
 * PATCH_LIST_NOT_FOUND_ERROR is raised instead.
 */
using System.Collections;
using UnityEngine;

public class ComSimpleTextDownload
{
	DelegateObjectFunc completeCallback;
	string Error;

	#region Method
	public void DownLoadResourceListFromCDN(DelegateObjectFunc completeCallback_)
	{
		completeCallback = completeCallback_;

		DownLoadResourceListFromCDN();
	}

	public void DownLoadResourceListFromCDN()
	{
		PatchMgr.Instance.Mono.StartCoroutine(DownLoadResourceList());

		// Setting the fallback after StartCoroutine still works, because the coroutine calls the
		// callback only after its yields.
		if (completeCallback == null)
		{
			completeCallback = PatchMgr.Instance.Test_ResourceListCallBack;
		}
	}

	private IEnumerator DownLoadResourceList()
	{
		DefineSystem.NGC_HW_QUALITY quality = DefineSystem.NGC_HW_QUALITY.MIDDLE;

		quality = NGCGameDocument.Instance.Option.Quality;

		int resourceVer = PatchMgr.Instance.Version.resource;

		// Clamping to 0 means a negative stored version starts the search from list 0.
		if (resourceVer < 0)
		{
			resourceVer = 0;
		}

		string url = string.Format("{0}/{1}/{2}", PatchMgr.Instance.GetCDNPath, PatchMgr.Instance.GetPlatform(), GetResourceListFileName(quality, resourceVer));

		WWW www = new WWW(url);
		yield return www;

		if (string.IsNullOrEmpty(www.error) == false)
		{
			NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineError.ERROR_NO.PATCH_LIST_NOT_FOUND_ERROR, ComNGCApp.root.gameObject, true, null);
			yield break;
		}

		//* 버저닝/////////////////////////////////////////////////////////////////////////////////////////////////////////////
		while (true)
		{
			// Each pass requests the next version. For example, a stored version 3 with lists 3, 4
			// and 5 present stops when 6 fails, leaving resourceVer at 5.
			url = string.Format("{0}/{1}/{2}", PatchMgr.Instance.GetCDNPath, PatchMgr.Instance.GetPlatform(), GetResourceListFileName(quality, resourceVer + 1));
			WWW wwwf = new WWW(url);
			yield return wwwf;

			if (string.IsNullOrEmpty(wwwf.error) == false)
			{
				break;
			}
			resourceVer++;
		}
		//* end 버저닝/////////////////////////////////////////////////////////////////////////////////////////////////////////

		//최종 resource version을 갖고 있는 리스트를 다운로드 한다.
		yield return PatchMgr.Instance.Mono.StartCoroutine
		(
			DownLoadTextFile(
				string.Format("{0}/{1}/{2}",
				PatchMgr.Instance.GetCDNPath,
				PatchMgr.Instance.GetPlatform(),
				GetResourceListFileName(quality, resourceVer)))
		);
	}

	public string GetResourceListFileName(DefineSystem.NGC_HW_QUALITY quality_, int resourceVer)
	{
		string strCat = DefineSystem.CDN_RESOURCE_LIST_MIDDLE;

		if (quality_ == DefineSystem.NGC_HW_QUALITY.HIGH)
		{
			strCat = DefineSystem.CDN_RESOURCE_LIST_HIGH;
		}
		else if (quality_ == DefineSystem.NGC_HW_QUALITY.MIDDLE)
		{
			strCat = DefineSystem.CDN_RESOURCE_LIST_MIDDLE;
		}
		else if (quality_ == DefineSystem.NGC_HW_QUALITY.LOW)
		{
			strCat = DefineSystem.CDN_RESOURCE_LIST_LOW;
		}

		// strCat is used as a format string that takes the client version and the resource version
		// as its two arguments; an unmatched quality keeps the MIDDLE pattern.
		return string.Format(strCat, PatchMgr.Instance.Version.client, resourceVer);
	}

	private IEnumerator DownLoadTextFile(string url_)
	{
		WWW www = new WWW(url_);
		yield return www;

		if (string.IsNullOrEmpty(www.error) == false)
		{
			Error = www.error;
			NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineError.ERROR_NO.PATCH_LIST_NOT_FOUND_ERROR, ComNGCApp.root.gameObject, true, null);
			yield break;
		}

		if (completeCallback != null)
		{
			completeCallback(www.text);
		}
	}
	#endregion
}
