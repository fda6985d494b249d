/*
 * Runs the login scene. After its scene load succeeds, it clears game data and loads the default
 * font. After a 0.01 second deferred call it enables cameras and starts the title, and when
 * useWELVIVIK is set and NPAccountMgr reports an interlocked login, it logs in to the server.
 * Destroying the scene also destroys the login manager's object.
 */
using static DefineSystem;
using SolriRel;

[UnityEngine.AddComponentMenu("BS/NG/Scene/Login")]
public class ComNGCSceneLogin : ComNGCScene
{
    public static UnityEngine.GameObject go;
    public static ComNGCSceneLogin root;

    protected override void OnAwake()
    {
        go   = gameObject;
        root = this;
        ComNGCApp.root.CurScene = this;

        sceneID = NGC_SCENE_ID.LOGIN;
    }

    // 객체가 소멸될때의 처리. 이곳에서 메모리 관리를 할 수 있다.
    void OnDestroy()
    {
        if (BSLoginMgr.root != null)
        {
            UnityEngine.Object.Destroy(BSLoginMgr.root.gameObject);
        }

        go   = null;
        root = null;

        if (ComNGCApp.root != null && ComNGCApp.root.CurScene == this)
        {
            ComNGCApp.root.CurScene = null;
        }
    }

    protected override void OnTerminate()
    {
    }

    /// <summary>
    /// Chat is initialized whether or not the load failed. Uses the static root, so the scene must
    /// already have awoken.
    /// </summary>
    public static void LoadResultScene(string err)
    {
        NGCChatMgr.Instance.Initialize();

        if (!string.IsNullOrEmpty(err))
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_LOGIN, null, null);
        }
        else
        {
            ComNGCApp.root.ClearGameData(true);
            NGCResMgr.Instance.LoadDefaultFont(root.LoadResultFont);
        }
    }

    /// <summary>
    /// A font load error is reported as a file read error; success resets the tutorial texture
    /// loader before the deferred camera step.
    /// </summary>
    void LoadResultFont(string err)
    {
        if (string.IsNullOrEmpty(err))
        {
            TutorialMgr.Instance.ResetTextureLoader();

            Invoke("EnableCamera", 0.01f);
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process(ERROR_CODE.FILE_READ_ERROR, null, null);
        }
    }

    void EnableCamera()
    {
        ComNGCApp.root.CameraList.Enable(true);

        if (BSLoginMgr.root != null)
        {
            BSLoginMgr.root.StartTitle();
        }


        if (ComNGCApp.root.useWELVIVIK)
        {
            if (NPAccountMgr.Instance.IsInterlockLogin())
            {
                NPAccountMgr.Instance.ServerLogin();
            }
        }
    }


    /// <summary>
    /// pause시에 게임을 종료시킬 것인지 물어본다.
    /// </summary>
    void ExitGamePopup()
    {
        if (ComNGCApp.root != null)
        {
            ComNGCApp.root.ExitGamePopup();
        }
    }
}
