using UnityEngine;

using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using FENBEZO.Core;

using SolriRel;

/// <summary>
/// [CLASS] 게임을 시작하는 메인 클래스 
/// [FEATURE] 전역적인 이벤트 제어
/// </summary>
public class ComNGCApp : MonoBehaviour
{
    public static GameObject go = null;
    public static ComNGCApp root = null;

    //접속방식 : Http(Https)
    //- HTTP를 사용할 경우에도 웹 서비스에 쓰이는 데이터는 암호화합니다. 삭제하지 마세요!!
    //Https 이용을 원하시면 DefineSystem.SERVER_URL 을 https://~~ 로 변경하면 됩니다. 그리고 웹 서비스 통신 데이터 암호화 원하지 않는다면, isHttpEncryption를 false로 변경하세요!
    public bool isHttpEncryption;

    //암호화
    public Fun.EncryptionType tcpEncryption = Fun.EncryptionType.kDefaultEncryption;

    //서버타입
    public DefineSystem.SERVER_TYPE m_ServerType;

    //이용자 보호 센터
    public bool useWELVIVIK = false;

    //인앱 결제(게임추가 아이템 판매)
    public bool useIAB = false;

    //퀘스트 사용
    public bool useQuest = true;

    //튜토리얼 사용여부
    public bool useTutorial = false;

    [HideInInspector]
    public bool tutorialEnabled = false;
    public bool tutorialSave = false;

    //리소스 클리어 하기
    public bool setTutorialClearState = false;
    public int tutorialClearState = 0;

    //팝업에서 에러코드 표시유무                        
    public bool showErrorCodeOnPopup = false;

	//화질타입
	public bool isUseQualityType = false;
	public DefineSystem.NGC_HW_QUALITY qualityType;

    //리소스 로딩관련
    public FL_RESOURCE_LOAD_TYPE resourceLoadType;
    public List<NGCSystemSceneInfo> resourceFileNameList;

    //서비스 테스트 cdn
    public bool useTestCDN = false;

    //캐쉬 데이터 로드 타입
    public FL_RESOURCE_LOAD_TYPE cacheDataLoadType;

    //국어, 일어, 한국 선택
    public bool useEditorLanNationType = false;
    public DefineSystem.NGC_LANGUAGE_NATION_TYPE lanNationType;

    //마켓타입
    public DefineSystem.MARKET_TYPE marketType = DefineSystem.MARKET_TYPE.Google_Play;

    //초단위로 시간체크 하려고 만듦.
    public BaseServerTime BaseTime = new BaseServerTime();

    // 멀티텍스쳐 배경 관련
    public UILobbyBGTextureMgr LobbyBGTextureMgr = new UILobbyBGTextureMgr();
 

	//[ DURING BUILD ] - 릴리즈버전으로 패치할 시 반드시 false로 해 주세요.
	public ZENREROSystemInfo systemInfo;

    //[ TEST ] - 릴리즈버전으로 패치할 시 반드시 false로 해주셔야 합니다.
    public bool isNotApplyCooltime = false; //스킬 일시 무적 기능 ON/OFF - True이면 스킬 일시 무적 기능 사용하지 않음 - 특수기/슈퍼캔슬 등
    public bool isUseTestInput = false;

    ////데미지 테스트
    public bool isUseDamage = false;//캐릭터가 몬스터에게 받는 데미지
    public int chaDamage = 1;//캐릭터에게 받는 데미지
    public int monDamage = 1;//몬스터에게 받는 데미지

    ////몬스터 AI 단일 스킬 테스트
    public DefineGamePlay.MONSTER_TYPE applySkillMonType = DefineGamePlay.MONSTER_TYPE.TYPE_NONE;//단일 몬스터
    public int applyySkillID = 0;//몬스터 일반 스킬 강제 적용 ID(Inspector에서 수정해주세요.)

    //튜토리얼 퀘스트 출현 값
    public int applyFunctionIDOnPvP = 0;

    public string fileVersion;
    public AssetBundleResToolDefine.PLATFORM platform;

    /// <summary>
    /// NGCEncrypt가 아닌 NGCEncryptBase를 쓰는 이유는 기본 key값을 파일내에서 하드코딩이 되어 있기 때문에
    /// 꼭 쓰셔야 합니다. (skin에서 유출 방지위해서 꼭 써야 함 )
    /// key값을 inspector에서 변경하여도 됩니다.
    /// </summary>
    public NGCEncryptBase signatureEncrypt;

    [HideInInspector]
    public ComDynamicScriptLoader dynamicScriptLoader = new ComDynamicScriptLoader();

    public TextAsset[] scriptAssets;

    // 원터치 배경.
	public Texture Mask ;

    /// <summary>
    ///  테스트가라~!!
    /// </summary>
    public bool testOn;

    // 푸쉬용 페이로드 저장용.
    //  StartNGCBGTexture 객체 액티브 안되어 있는 경우에 사용.
    string PUSH_PAYLOAD;

    // 현재 세션을 얼마 간격으로 새로고침 해줘야 하는가?
    public int sessionRefreshMinute = 3;

    ComNGCScene curScene = null;

    //tick 프로세서
    MyTimeEventMgr timeEvent = null;

    // 시스템 문구 모음
    ComNGCBuiltInSystemText builtInSystemText;

    // 카메라 리스트
    private NGCCameraList m_CameraList = new NGCCameraList();
    public ComNGCBuiltInSystemText BuiltInSystemText
    {
        get
        { 
            if (builtInSystemText == null)
            {
                builtInSystemText = this.GetComponent<ComNGCBuiltInSystemText>();
            }
            return builtInSystemText; 
        }
    }
    public NGCCameraList CameraList
    {
        get
        {
            return m_CameraList;
        }
    }

    public int GetMarketCode()
    {
        return (int)marketType;
    }
    /// <summary>
    /// 다운로드 중인지 체크한다. 단 레퍼런스 카운터 로직 들어갔음.
    /// </summary>
    bool isDownloading = false;
    int refIsDownloadingCnt = 0;
    public bool IsDownloading
    {
        get
        {
            return isDownloading;
        }
        set
        {
            if (value == true)
            {
                refIsDownloadingCnt++;
            }
            else
            {
                refIsDownloadingCnt--;
            }

            if (refIsDownloadingCnt < 0)
            {
                refIsDownloadingCnt = 0;
            }

            isDownloading = (refIsDownloadingCnt == 0) ? false : true;
        }
    }

    //현개씬 관리
    public ComNGCScene CurScene
    {
        get
        {
            return curScene;
        }
        set
        {
            curScene = value;
        }
    }

    //초기화 루틴 ---------------------------------------------------------

    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        go = this.gameObject;
        root = this;

        DontDestroyOnLoad(this.gameObject);

        //서버설정
        SetServerUrl();

        //참조변수 초기화
        refIsDownloadingCnt = 0;

        //항상 fps는 첫번째. 에러가 나면 해결방법을 제시하지 못하면 무조건 종료
        if (CreateFPS() == false)
        {
            Terminate();
            return;
        }

        //리소스 체크
        if (CreateResourceCheck() == false)
        {
            Terminate();
            return;
        }

        //리소스 다음으로 시스템 정보 생성. stream 위치가 나옴. 안드로이드 파일 접근이 아니면 실패
        if (CreateSystemInfo() == false)
        {
            Terminate();
            return;
        }

        //틱타임 만들기
        MakeTickTime();

        //세이브 시스템 초기화
        NGCSaveData.Register();

        //데이터 베이스 초기화
        if (NGCDataMgr.Instance.Initialize() == false)
        {
            Terminate();
            return;
        }

        //웹통신 초기화 - 데이터 베이스 초이화에 성공 후 작업
        NGCWCFWebMgr.Instance.Initialize(isHttpEncryption, SolriRel.FLWebEncodeType.UTF8, this, NGCWCFWebMgr.Request);

        //이용자 보호 센터
        if (root.useWELVIVIK == true)
        {
            NPAccountMgr.Instance.Initialize();
        }

        NGCGameDocument.Instance.Option.LoadOption();

        //리소스 매니저는 맨 마지막 체크
        if (NGCResMgr.Instance.Initialize("file://" + Application.dataPath + "/../AssetBundles/", this, resourceLoadType, NGCGameDocument.Instance.Option.Quality, resourceFileNameList) == false)
        {
            Terminate();
            return;
        }

        //몬스터 AI 초기화
        NGCMonAIStateFunction.Initialize();

        Screen.sleepTimeout = -1;

        NGCPvPMgr.Instance.Ip = null;

        //캐릭터 커스터마이징 초기화
        NGCGameDocument.Instance.ChaCustomization.Initialize(this, false, 3, 3, 3);


        //푸쉬용 페이로드 초기화.
        PUSH_PAYLOAD = String.Empty;

        InitNGCEncrypt();

        //푸쉬용 페이로드 값얻어오기.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("GetTapjoyPush", "call GetTapjoyPush");
        }

        isUseTestInput = false;

    }
    void LoadIntro()
    {
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_INTRO, ComNGCSceneIntro.LoadResultScene, true, true);
    }

    // Use this for initialization
    IEnumerator Start()
    {
        if (BSModalDlgMgr.root != null && BSModalDlgMgr.root.MainCamera != null)
        {
            m_CameraList.AddModalCamera(BSModalDlgMgr.root.MainCamera);
        }
        LoadIntro();
        TutorialMgr.Instance.init();

        yield return StartCoroutine(NGCPluginUtils.GetClassdex());
    }

    private void Update()
    {
        // 로딩에 관계된 텍스트 처리.
        NGCResMgr.Instance.UpdateTextureLoad();

        //안드로이드일때만
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                ANDROID_BACKBUTTON(null);
            }
        }
        //에디터일때만(객관적인 조건, 주관적인 조건)
        else if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            TestInput();
        }
    }

    //--------------S

    //[어플리케이션 종료, com app 종료] 강제로 종료함
    public static void ApplicationQuit()
    {
        //정상종료
        if (root != null)
        {
            root.Terminate();
        }
    }

    //[어플리케이션 종료, com app 종료] 정상 루틴을 타고 종료함
    public void Terminate()
    {
        if (curScene != null)
        {
            curScene.Terminate();
        }

        LobbyBGTextureMgr.Destroy();

        NGCResMgr.Instance.UnLoadAll();
        DestroyGameObjectAll();
        Application.Quit();

	}

    //[의사 로그아웃 상황 처리] 세션끊기
    public void GoToLoginScene()
    {
        ClearGameData(true);

        NGCGameDocument.Instance.SID = String.Empty;

        if (ComNGCNetIFLobbyChatRoot.root != null)
        {
            Destroy(ComNGCNetIFLobbyChatRoot.root);
        }

        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOGIN, ComNGCSceneLogin.LoadResultScene, true, true);
    }

    /// <summary>
    /// [NGC Common Code]마켓에서 어플 보기
    /// </summary>
    public void LinkToAppPage()
    {
        Application.OpenURL("market://details?id=com.cyletix.bratevia");
    }

    /// <summary>
    /// 기본 캐릭터들 데이터 초기화
    /// </summary>
    public void ClearGameData(bool bClearInven = true)
    {
        //공통 사용하므로 마지막 사용한 캐릭 슬롯은 삭제하지 않는다. 삭제 할 경우 1회전까진 유지상태 isOn 값이 남는 정도

        //필드 초기화
        NGCMapMgr.Instance.Clear();
        NGCCharacterMgr.Instance.ChaFriend.Clear();
        NGCCardBTMgr.Instance.Clear();//카드배틀 초기화 - 서버에서 장비 정보 날라올 시 사용

        if (bClearInven == true)
        {
            NGCCharacterMgr.Instance.ChaInven.Clear();
            NGCCharacterMgr.Instance.ChaInvenSummon.Clear();
        }
    }

    //--------------S
    //파괴자--------------------------------------------
    /// <summary>
    /// OnDestroy
    /// </summary>
    void OnDestroy()
    {
        go = null;
        root = null;
    }

    /// <summary>
    /// 디바이스 리소스 체크하기.
    /// </summary>
    bool CreateResourceCheck()
    {
        if (systemInfo.isCreateResourceCheck == true)
        {
            ComFLResourceCheck comFLRes = gameObject.AddComponent<ComFLResourceCheck>();
            
            if (comFLRes == null)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// FPS Object 생성 - isCreateSystemInfo 보다 먼저 실행되어야 한다.
    /// </summary>
    public bool CreateFPS()
    {
        if (systemInfo.isViewFPS == true)
        {
            SolriRel.ComHUDFPS comFPS = gameObject.AddComponent<SolriRel.ComHUDFPS>();
            
            if (comFPS == null)
            {
                return false;
            }

            if (comFPS.Init(systemInfo.viewFPSPos) == false)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 시스템 정보 출력하기
    /// </summary>
    public bool CreateSystemInfo()
    {
        if (systemInfo.isCreateSystemInfo == true)
        {
            FLComSystemInfo comSystemInfo = gameObject.AddComponent<FLComSystemInfo>();

            if (comSystemInfo == null)
            {
                return false;
            }
        }

        return true;
    }

    public void MakeTickTime()
    {
        //타임이벤트 초기화
        timeEvent = new MyTimeEventMgr();
        timeEvent.Initialize(this.gameObject, systemInfo.gameTickTime, false);

        MyTimeEventInfo inf = new MyTimeEventInfo();

        inf.id          = 1;
        inf.callTapTime = 0.1f;
        inf.count       = 0;
        inf.eventArgs   = null;
        inf.isAccuracy  = true;
        inf.eventFunc   = new MyTimeEventInfo.DelegateTimeEventFunc(Tick);

        timeEvent.AddEvent(inf);
        timeEvent.Start();
    }

    void Tick(float elapsedTime, System.Object args)
    {
        if (curScene != null)
        {
            //[튜토리얼]
            if (tutorialEnabled == true)
            {
			    TutorialMgr.Instance.UpdateTutorial();
            }
            curScene.Tick(elapsedTime, args);
		}
    }

    //-------------------------------------

    private void OnApplicationQuit()
    {
        NGCResMgr.Instance.UnLoadAll();

        //모든 게임 오브젝트 제거
        DestroyGameObjectAll();
    }

    // Character tutorial function
    public void SetTutorialEnabled()
    {
        if (useTutorial) tutorialEnabled = true;
        else tutorialEnabled = false;
    }

    //----------------------------------------------------------------------------------------
    private void SetServerUrl()
    {
        if (m_ServerType == DefineSystem.SERVER_TYPE.DEVELOP)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_DEVELOP;
        }
        else if (m_ServerType == DefineSystem.SERVER_TYPE.KD)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_KD;
        }
        else if (m_ServerType == DefineSystem.SERVER_TYPE.YH)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_YH;
        }
        else if (m_ServerType == DefineSystem.SERVER_TYPE.YSK)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_YSK;
        }
        else if (m_ServerType == DefineSystem.SERVER_TYPE.PHONE_STAGE)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_PHONE_STAGE;
        }
        else if (m_ServerType == DefineSystem.SERVER_TYPE.PHONE_USA)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_PHONE_USA;
        }
        else if (m_ServerType == DefineSystem.SERVER_TYPE.PHONE_SERVICE)
        {
            DefineSystem.SERVER_URL = DefineSystem.SERVER_URL_PHONE_SERVICE;
        }
    }

    //씬 변경 주의
    //씬 변경시 루트 owner만 nullptr 인 경우가 있음. 원인은 해당 owner와 연계된 owner는 자신의 owner attach에 하고 .prefab가 변경되면 루트는 삭제됨.
    //이로 인해 문제가 발생함. 조건문을 되겠지만 방어적인 방법으로 처리
    public static void DestroyGameObjectAll()
    {
        //모든 씬에서 OBJECT 클래스를 찾아 모두 삭제
        object[] objs = UnityEngine.Object.FindObjectsOfType(typeof(GameObject));

        foreach (GameObject gameObject in objs)
        {
            GameObject.Destroy(gameObject);
        }
    }

    public string GetPushPayLoad()
    {
        return PUSH_PAYLOAD;
    }

    public void GetTapjoyPush(string str)
    {
       
        PUSH_PAYLOAD = str;

        if (string.IsNullOrEmpty(PUSH_PAYLOAD))
        {
            PUSH_PAYLOAD = PlayerPrefs.GetString("PUSH_PAYLOAD");
        }
        else
        {
            PlayerPrefs.SetString("PUSH_PAYLOAD", PUSH_PAYLOAD);
            PlayerPrefs.Save();
        }
    }
   void InitNGCEncrypt()
    {
        if (signatureEncrypt == null)
        {
            signatureEncrypt = new NGCEncryptBase();
        }

        //코드를 로드해서 assemble 시킨다.
        dynamicScriptLoader.MakeAssembly(scriptAssets);
    }

    /// <summary>
    /// key하나로 signature를 만든다.
    /// </summary>
    public string GetEncrpytSignature(string key)
    {
        return signatureEncrypt.GetEncrpytSignature(key);
    }

    //테스트용 입력 이벤트 적용
    void TestInput()
    {
        if (root.isUseTestInput == false)
        {
            return;
        }

        //게임종료
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            ANDROID_BACKBUTTON(null);
        }

        //로그인씬 로그 아웃 처리
        else if (Input.GetKeyDown(KeyCode.L))
        {
            GoToLoginScene();
        }
    }

    private void ANDROID_BACKBUTTON(string arg_)
    {
        NGCBackBtnMgr.Instance.Back();
    }

    public void ExitGamePopup()
    {
        if (useWELVIVIK == true)
        {
            NPAccountMgr.Instance.ShowEndingBanner();
        }
        else
        {
            BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.EXIT_GAME, string.Empty, Terminate, null);
        }
    }
}
