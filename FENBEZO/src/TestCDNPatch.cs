/*
 * Drives a patch test screen through the shared PatchMgr.Instance. Start registers this component
 * and its Version method with PatchMgr.init. Each frame, Update copies PatchMgr's Counter and
 * Percent into the labels and slider, and shows elapsed download and install times while those
 * phases are flagged. OnGUI draws buttons that start the patch, download the resource list, or run
 * TextFileIO checks, and it shows PatchMgr's editMessage.
 */
using UnityEngine;
using System;

public class TestCDNPatch : MonoBehaviour
{
    public UILabel m_Version;
    public UISlider m_Progress;
    public UILabel m_ProgressValue;
    public UILabel m_DownloadTimer;
    public UILabel m_InstallTimer;
    public UILabel m_FileCount;
    
    public void Count(string count_)
    {
        this.m_FileCount.text = count_;
    }

    /// <summary>
    /// arg_ must be a string or null, because any other type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public void DownloadTimer(object arg_)
    {
        m_DownloadTimer.text = (string)arg_;
    }
    public void InstallTimer(object arg_)
    {
        m_InstallTimer.text = (string)arg_;
    }
    /// <summary>
    /// arg_ must be a boxed float, because unboxing any other type throws. The value goes to the
    /// slider unchanged and to the label times 100, so 0.4567 shows as 45.67%.
    /// </summary>
    public void Progress(object arg_)
    {
        m_Progress.value = (float)arg_;
        this.m_ProgressValue.text = string.Format("{0:F2}%", (float)arg_ * 100.0f);
    }

    public void Version()
    {
        m_Version.text = PatchMgr.Instance.Version.GetVersion();
    }


    #region MonoBehaviour

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        PatchMgr.Instance.init(this, Version);
    }

    // Update is called once per frame
    void Update()
    {
        Count(PatchMgr.Instance.Counter);
        Progress(PatchMgr.Instance.Percent);

        /// - 다운로드 타이머 표시
        if(PatchMgr.Instance.IsDownloadProcess == true)
        {
            // Only the Hours, Minutes and Seconds parts are shown, so whole days drop out; 3725
            // seconds shows as 01:02:05. Once the flag turns false, the label keeps its last text.
            TimeSpan timeSpan = System.DateTime.Now - PatchMgr.Instance.DownloadStartTime;
            string result = string.Format("DownloadTime > {0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            DownloadTimer(result);
        }

        /// - 설치 타이머 표시
        if(PatchMgr.Instance.IsInstallProcess == true)
        {
            TimeSpan timeSpan = System.DateTime.Now - PatchMgr.Instance.InstallStartTime;
            string result = string.Format("InstallTime > {0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
            InstallTimer(result);
        }
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, but GUI.Button returns true only for the click
        // event, so each click triggers its action once.
        if(GUI.Button(new Rect(50, 50, 100, 100), "Start Patch") == true)
        {
            PatchMgr.Instance.startProcess(null);
        }

        if(GUI.Button(new Rect(200, 50, 100, 100), "RList Download") == true)
        {
            PatchMgr.Instance.TextDownloader.DownLoadResourceListFromCDN();
        }

        if(GUI.Button(new Rect(350, 50, 100, 100), "check AccessTime") == true)
        {
            TextFileIO.PrintFileInfo(Application.dataPath + "/Test/_TestCDNPatch/version.txt");            
        }
        
        if(GUI.Button(new Rect(50, 200, 100, 100), "compare test1") == true)
        {
            bool result = TextFileIO.CompareWithFiles("D:/Project/BS/Assets/BS/Art/Monster/Texture/Mon_Moi_G_02_D.psd", "D:/Project/BS/Assets/BS/Art/Monster/Texture/Mon_Moi_G_02_D.psd");
        }

        if(GUI.Button(new Rect(200, 200, 100, 100), "compare test2") == true)
        {
            bool result = TextFileIO.CompareWithFiles(Application.dataPath + "/Test/_TestCDNPatch/test_org.png",
                                                      Application.dataPath + "/Test/_TestCDNPatch/test2.png");
        }

        // Writing Empty into PatchMgr's shared field when the message is null or empty means the
        // label below always has text to draw.
        if(string.IsNullOrEmpty(PatchMgr.Instance.editMessage) == true)
        {
            PatchMgr.Instance.editMessage = "Empty";
        }

        GUI.Label(new Rect(50, 150, 500, 50), PatchMgr.Instance.editMessage);
    }
    #endregion
}


#region 테스트용 ResourceInfo 클래스
/// <summary>
/// Serializable so the inspector can edit it. TestMakeResourceListToFile reads one instance per
/// quality by the quality's int index and writes sizeToString and crcToString back into its
/// entries.
/// </summary>
[System.Serializable]
public class Editor_CDN_ResourceList
{
    public DefineSystem.CDN_RESOURCE_LIST_QUALITY   quality;      /// < 품질.
    public Editor_CDN_ResourceInfo[] data;
}

[System.Serializable]
public class Editor_CDN_ResourceInfo
{
    public int                                      version;      /// < 리소스 버전.
    public DefineSystem.CDN_FILE_CATEGORY           category;     /// < 분류카테고리.
    public string                                   fileName;     /// < 파일 이름.
    public string                                   sizeToString; /// < 문자열 Size
    public string                                   crcToString;  /// < 문자열 CRC
}
#endregion
