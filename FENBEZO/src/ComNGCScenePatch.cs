/*
 * Drives the patch scene. Once its load succeeds, it plays the patch sound and, after a short
 * deferred step, enables cameras and checks maintenance. During maintenance a dialog is shown
 * whose two actions both lead back to SetAfterCompleteDownload, which repeats the check. Without
 * maintenance, the version check and progress display start. CompletePatchProcess releases the
 * patch manager and loads the data scene's resource set with ComNGCSceneLoadData.LoadResultScene
 * as callback, while Update passes patch progress through progressCurve to the login manager each
 * frame.
 */
using static DefineSystem;
using SolriRel;

[UnityEngine.AddComponentMenu("BS/NG/Scene/LoadData")]
public class ComNGCScenePatch : ComNGCScene
{
    public static UnityEngine.GameObject go;
    public static ComNGCScenePatch root;

    /// <summary>
    /// Remaps raw patch progress before display; Evaluate returns the curve's value at the raw
    /// progress.
    /// </summary>
    public UnityEngine.AnimationCurve progressCurve;

    protected override void OnAwake()
    {
        go = gameObject;
        root = this;
        ComNGCApp.root.CurScene = this;

        sceneID = NGC_SCENE_ID.PATCH;
    }

    // 객체가 소멸될때의 처리. 이곳에서 메모리 관리를 할 수 있다.
    void OnDestroy()
    {
        go = null;
        root = null;

        PatchMgr.Instance.release();

        if (BSLoginMgr.root != null)
        {
            BSLoginMgr.root.StartBG();
        }

        if (ComNGCApp.root != null && ComNGCApp.root.CurScene == this)
        {
            ComNGCApp.root.CurScene = null;
        }
    }

    protected override void OnTerminate()
    {
    }

    public static void LoadResultScene(string err)
    {
        if (!string.IsNullOrEmpty(err))
        {
        }
        else
        {
            root.SetAfterCompleteDownload();

            if (ComLobbySound.root != null)
            {
                ComLobbySound.root.PlayLobbySound((int)LOBBY_SOUND_TYPE.PATCH);
            }
        }
    }

    public void SetAfterCompleteDownload()
    {   
        Invoke("EnableCamera", 0.01f);
    }

    void EnableCamera()
    {
        ComNGCApp.root.CameraList.Enable(true);

        CheckMaintenance(ComNGCApp.root.useWELVIVIK);
    }

    // 점검 체크.
    public void CheckMaintenance(bool useWELVIVIK)
    {
        // Without useWELVIVIK, maintenance is never queried and is treated as off.
        if (useWELVIVIK)
        {
            NPAccountMgr.Instance.GetMaintenance(ResultMaintenance);
        }
        else
        {
            ResultMaintenance(false);
        }
    }

    public void ResultMaintenance(bool maintenance)
    {
        if (maintenance)
        {
            // 점검중
            ComNGCApp.root.BuiltInSystemText.ShowDlg(BUILT_IN_SYSTEM_TEXT_TYPE.MAINTENANCE, string.Empty, root.GoToForum, root.SetAfterCompleteDownload);
        }
        else
        {
            root.StartPatchProcess();
        }
    }

    /// <summary>
    /// Opens an external page, then restarts the camera and maintenance check.
    /// </summary>
    public void GoToForum()
    {
        UnityEngine.Application.OpenURL("https://m.forum.example/forum/15");
		root.SetAfterCompleteDownload();
    }

    public void StartPatchProcess()
    {
        PatchMgr.Instance.CheckVersion();

        if (BSLoginMgr.root != null)
        {
            BSLoginMgr.root.StartPatchProgress();
        }
    }

    public void StartDownload()
    {
        BSLoginMgr.root.StartPatchView();
    }

    public void CompletePatchProcess()
    {
        if (UIPatchView.root != null)
            UIPatchView.root.ClearView();

        PatchMgr.Instance.release();

        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOAD_DATA, ComNGCSceneLoadData.LoadResultScene, true, true);
    }

    // 매프레임마다 호출
    void Update()
    {
        if (BSLoginMgr.root != null)
        {
            float progress = PatchMgr.Instance.Progress;
            progress = progressCurve.Evaluate(progress);

            BSLoginMgr.root.SetProgress(PatchMgr.Instance.StateDesc, progress);
        }
    }
}
