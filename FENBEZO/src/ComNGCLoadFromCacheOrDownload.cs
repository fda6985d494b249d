/*
 * Fetches an asset bundle by file name from a Cache folder on the content server, after first
 * building a name-to-version table from metadata text files. DownLoadCacheFile starts a coroutine
 * on the app root. That coroutine loads the metadata once, looks the name up, then downloads the
 * bundle through Unity's versioned cache. The callback field and the result object are shared by
 * all of these steps, so one instance carries one request at a time. The callback fires once when
 * the request ends, and CBResult then clears it.
 */
using System.Collections;
using UnityEngine;
using System;

public class ComNGCLoadFromCacheOrDownload
{
        private const string CACHE_DIR = "Cache";			   //!< 캐시 파일을 다운로드 받을 경로

	private CacheFileDic cacheFileDic;

        private DelegateObjectFunc	resultFunc;

        public CacheDownLoadResult	result;

        public ComNGCLoadFromCacheOrDownload()
		{

		}

        private string RootPath()			//!< 다운로드 경로
        {
			return string.Format("{0}/{1}/{2}", PatchMgr.Instance.GetCDNPath, PatchMgr.Instance.GetPlatform(), CACHE_DIR);
        }
		/// <summary>
		/// The metadata file name carries the resource version, so each version has its own list.
		/// </summary>
		private string CacheFileInfo(int resVersion)
		{
			return string.Format("{0}/BuildCacheFileInfo_{1}.txt", RootPath(), resVersion);
		}

        private void
        CBResult()
        {
	        if (resultFunc != null) {
               resultFunc(result);
           }
           resultFunc = null;	// 한번 호출하면 비운다.
        }

        /// <summary>
        /// After Destroy the table is gone, so the next download fetches the metadata again.
        /// </summary>
        public void Destroy()
        {
            if (cacheFileDic != null) {
                cacheFileDic.Destroy();
                cacheFileDic = null;
            }

        	if (result != null) {
            	result.Destroy();
            	result = null;
        	}
        }

        /// <summary>
        /// 캐시파일을 다운로드 한다.
        /// </summary>
        /// <param name='fileNamePath'>
        /// 다운로드 할 파일경로.
        /// </param>
        /// <param name='resultCB'>
        /// 다운로드 완료시 호출하는 콜백함수.
        /// </param>
        public void DownLoadCacheFile(string fileNamePath, DelegateObjectFunc resultCB)
        {
	        resultFunc = resultCB;

	        if (ComNGCApp.root.cacheDataLoadType == SolriRel.FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE) 
	        {
		        // Only the last path segment is the lookup key; for example, "ui/icons/atlas"
		        // becomes "atlas".
		        string[] pathSplit = fileNamePath.Split(new char[]{'/'});
		        string fileName = pathSplit[pathSplit.Length - 1];

		        // 코루틴으로 처리
		        ComNGCApp.root.StartCoroutine(DownLoadProcess(fileName));
	        }
	        else 
	        {
		        // 캐시되는 원본데이타가 없음을 알려준다.
		        this.result = new CacheDownLoadResult();
		        this.CBResult();
	        }
        }

    /// <summary>
    /// Fetches the metadata file for the current resource version and for each later version,
    /// merging every file into the table. It stops at the first download that fails, so it always
    /// ends with ErrorMsg set. DownLoadProcess treats that as a failure only when no file was
    /// loaded at all.
    /// </summary>
    private IEnumerator DownLoadCacheFileInfo()
    {
        int resVersion = PatchMgr.Instance.Version.resource;
        while (true) 
        {
            yield return ComNGCApp.root.StartCoroutine(DownLoadTextFile(CacheFileInfo(resVersion)));
            if (!string.IsNullOrEmpty(result.ErrorMsg)) {
                yield break;
            }

            resVersion++;
        }
    }

    /// <summary>
    /// 캐시용 파일을 다운로드한다.
    /// </summary>
    private IEnumerator DownLoadProcess(string fileName)
    {
	    // Each request gets a fresh result; the metadata and bundle helpers write their errors
	    // into it.
	    result = new CacheDownLoadResult();

        if (cacheFileDic == null) {
            // ComNGCCacheFile메타정보 다운로드
            yield return ComNGCApp.root.StartCoroutine(DownLoadCacheFileInfo());
        }

        if (! string.IsNullOrEmpty(result.ErrorMsg) && cacheFileDic == null) {
            CBResult();
            yield break;
        }
        
        // A name missing from every loaded version list ends the request with an error.
        if (! cacheFileDic.ContainsKey(fileName)) {
            result.ErrorMsg = string.Format("[ComNGCLoadFromCacheOrDownload.DownLoadProcess] {0} not found", fileName);
            CBResult();
            yield break;
        }

        // cache파일 다운로드
        yield return ComNGCApp.root.StartCoroutine(DownLoadCacheFile(cacheFileDic.Get(fileName)));
        if (! string.IsNullOrEmpty(result.ErrorMsg)) {
            CBResult();
            yield break;
        }

        CBResult();
    }

    /// <summary>
    /// 캐시파일을 다운로드한다.
    /// </summary>
    private IEnumerator DownLoadCacheFile(CacheFileInfo data)
    {
        // Clears the error left by the metadata loop, which always ends on a failed fetch.
        result.ErrorMsg = null;

        // The version from the metadata is the cache version, so Unity reuses a stored bundle for
        // the same URL and version and downloads again only when the version changes.
        WWW www  = WWW.LoadFromCacheOrDownload(
            string.Format("{0}/{1}/{2}.unity3d", RootPath(), data.version, data.fileName), 
            data.version);

        yield return www;

        if (! string.IsNullOrEmpty(www.error)) {
            result.ErrorMsg = www.error;
        } else {
            result.bnudle = www.assetBundle;
        }
    }

    /// <summary>
    /// 메타정보를 다운로드한다.
    /// </summary>
    private IEnumerator DownLoadTextFile(string url_)
    {
        result.ErrorMsg = null;

        WWW www = new WWW(url_);
        yield return www;

        if (! string.IsNullOrEmpty(www.error)) {
            result.ErrorMsg = www.error;
        } else {
            MakeDictionary(www.text);
        }
        www.Dispose();
    }

    /// <summary>
    /// Each line is split on commas into a name, an int and a uint and passed to Set. The table is
    /// created once and kept, so the entries from later version files are added to the same table.
    /// </summary>
    private void MakeDictionary(string metaData)
    {
        string[] tmp = metaData.Split(new char[]{'\n'});
        if (cacheFileDic == null) {
            cacheFileDic = new CacheFileDic();
        }

        for (int i = 0; i < tmp.Length; i++) {
            tmp[i] = tmp[i].Replace("\r", string.Empty);
            if (string.IsNullOrEmpty(tmp[i])) {
                continue;
            }
            string[] split_ = tmp[i].Split(new char[]{','});
            cacheFileDic.Set(false, split_[0], Convert.ToInt32(split_[1]), Convert.ToUInt32(split_[2]));
        }
    }
    
}
