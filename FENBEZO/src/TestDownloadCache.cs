/*
 * Inspector toggles start a cache-or-download request for one image and destroy it. Each toggle is
 * cleared on the frame it is acted on, and a successful result is shown on the UITexture.
 */
using UnityEngine;

public class TestDownloadCache : MonoBehaviour
{
    public UITexture uiTexture;

    public bool download;
    public bool destroy;

    private ComNGCLoadFromCacheOrDownload cacheDownload;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(download == true)
        {
            cacheDownload = new ComNGCLoadFromCacheOrDownload();
            download = false;
            cacheDownload.DownLoadCacheFile("Intro_01_Image.jpg", ResultDownload);
        }

        if(destroy == true)
        {
            destroy = false;
            if(cacheDownload != null)
            {
                cacheDownload.Destroy();
                cacheDownload = null;
            }
        }
	}

    private void ResultDownload(object arg)
    {
        // arg must be a CacheDownLoadResult or the cast throws. A null or empty ErrorMsg counts as
        // success, and the result object is cast to Texture.
        CacheDownLoadResult dResult = (CacheDownLoadResult)arg;
        if(string.IsNullOrEmpty(dResult.ErrorMsg) == true)
        {
            uiTexture.mainTexture = (Texture)dResult.GetObject();
        }
    }
}
