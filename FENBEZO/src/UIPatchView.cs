/*
 * Runs a slideshow of downloaded images. Enabling the object requests a cached-or-downloaded
 * prefab named by prefabName, and disabling it releases that prefab. A successful result supplies
 * background textures from the prefab's "Img" child and overlay textures from the child named by
 * the current language tag. One shared index steps through both lists. A coroutine moves to the
 * next image once autoNextViewTime seconds have passed since the last change, and the two button
 * callbacks step by hand. Every step restarts that timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPatchView : MonoBehaviour
{
	// Static mem..............................................
	public static UIPatchView root;

	// Public mem.............................................
	public float autoNextViewTime = 10f;		// 다음 이미지 넘어 가는 시간
	public Vector3 fontPos = Vector3.zero;

	public UIPatchImgList backList;
	public UIPatchImgList fontList;

	public UITexture uiTexBack;
	public UITexture uiTexFont;

	public int backWidth;
	public int backHeight;
	public int fontWidth;
	public int fontHeight;

	// Fields ......................................................
	private float touchStartTime;
	private bool isInit;
	/// <summary>
	/// Starts at -1 so that the NextView call made right after loading lands on index 0.
	/// </summary>
	private int curTexID = -1;

	/// <summary>
	/// Stays non-null from the moment a download is requested until DestroyAsset runs.
	/// DownloadAsset only creates a request while this is null, so a second enable does not start a
	/// second download.
	/// </summary>
	private ComNGCLoadFromCacheOrDownload cacheDownload;

	public string prefabName;		// 퍼치화면에서 Prefab 이름

	//===========================================================
	// Unity Frame.
	//===========================================================
	void OnEnable()
	{
		DownloadAsset();
	}
	void OnDisable()
	{
		DestroyAsset();
	}

	// 다운로드 받음..............
	public void DownloadAsset()
	{
		// isInit becomes true only after a usable result arrives, so a view that has already
		// loaded is not downloaded again.
		if (isInit) {
			return;
		}

		if (cacheDownload == null) {
			cacheDownload = new ComNGCLoadFromCacheOrDownload();
			cacheDownload.DownLoadCacheFile(prefabName, ResultDownload);
		}
	}

	// 받은 것을 제거함.........
	public void DestroyAsset()
	{
		if (cacheDownload != null) {
			cacheDownload.Destroy();
			cacheDownload = null;
			// Clearing isInit lets the next OnEnable download again. Until then, NextView and
			// PrevView return without changing textures.
			isInit = false;
		}
	}

	// 다운로드 결과 ...............
	void ResultDownload(object arg)
	{
		CacheDownLoadResult ret = (CacheDownLoadResult)arg;
		// An error message, a missing child or a missing UIPatchImgList leaves isInit false. In
		// that case no textures are shown and the navigation calls do nothing.
		if (string.IsNullOrEmpty(ret.ErrorMsg)) {
			GameObject goPrefab = (GameObject)ret.GetObject();
			if (goPrefab != null) {

				Transform imgTr = goPrefab.transform.FindChild("Img");
				// The overlay child is looked up by the language tag text, so each language can
				// carry its own set of overlay images.
				Transform fontTr = goPrefab.transform.Find(NGCGameDocument.Instance.GetLangTagText());
				GameObject img = imgTr != null ? imgTr.gameObject : null;
				GameObject font = fontTr != null ? fontTr.gameObject : null;

				if (img != null && font != null) {
					backList = img.GetComponent<UIPatchImgList>();
					fontList = font.GetComponent<UIPatchImgList>();

					if (backList != null && fontList != null) {
						isInit = true;
						SetupView();
						// Shows the first pair and stamps touchStartTime before the auto-advance
						// loop begins.
						NextView();

						StartCoroutine(ChangeView());
					}
				}
			}
		}
	}

	void Awake ()
	{
		root = this;
	}

	public void ClearView()
	{
		uiTexBack.mainTexture = null;
		uiTexFont.mainTexture = null;

		backList = null;
		fontList = null;
	}

	void SetupView()
	{
		if (uiTexBack != null) {
			uiTexBack.width = backWidth;
			uiTexBack.height = backHeight;
			uiTexBack.depth = 1;
			uiTexBack.gameObject.SetActive(true);
		}
		if (uiTexFont != null) {
			uiTexFont.width = fontWidth;
			uiTexFont.height = fontHeight;
			uiTexFont.gameObject.transform.localPosition = fontPos;
			uiTexFont.depth = 5;
			uiTexFont.gameObject.SetActive(true);
		}
	}

	IEnumerator ChangeView()
	{
		while (true) {
			yield return new WaitForEndOfFrame();

			// touchStartTime is reset by every step. With autoNextViewTime 10 and a manual step at
			// 3.0 s, the next automatic step happens at the first end of frame at or after 13.0 s.
			float time = Time.time - touchStartTime;
			if (time >= autoNextViewTime) {
				NextView();
			}
		}
	}

	void PrevView()
	{
		if (!isInit)
			return;

		if (backList == null || fontList == null) {
			return;
		}

		--curTexID;
		if (curTexID < 0) {
			// Wraps to the last background index. For example, with 4 backgrounds, stepping back
			// from 0 gives -1, which becomes 3.
			curTexID = backList.texList.Count - 1;
		}

		// The index is bounded by the background list only. The overlay is replaced only when its
		// own list has that index; otherwise the previous overlay stays on screen.
		if (backList.texList.Count > 0 && backList.texList.Count > curTexID) {
			uiTexBack.mainTexture = backList.texList[curTexID];
		}
		
		if (fontList.texList.Count > 0 && fontList.texList.Count > curTexID) {
			uiTexFont.mainTexture = fontList.texList[curTexID];
		}

		// Stamping the time here means a manual step postpones the next automatic one by a full
		// interval.
		touchStartTime = Time.time;
	}

	void NextView()
	{
		if (!isInit)
			return;

		if (backList == null || fontList == null) {
			return;
		}
		
		++curTexID;
		// Wraps to the start. With 4 backgrounds, index 3 steps to 4 and becomes 0.
		if (curTexID >= backList.texList.Count) {
			curTexID = 0;
		}
		
		if (backList.texList.Count > 0 && backList.texList.Count > curTexID) {
			uiTexBack.mainTexture = backList.texList[curTexID];
		}
		
		if (fontList.texList.Count > 0 && fontList.texList.Count > curTexID) {
			uiTexFont.mainTexture = fontList.texList[curTexID];
		}

		touchStartTime = Time.time;
	}

	//===========================================================
	// Callback
	//===========================================================
	public void BN_PrevView()
	{
		PrevView();
	}

	public void BN_NextView()
	{
		NextView();
	}
}
