/*
 * Provides the abstract base for the single app root component. Awake keeps the object alive
 * across scene loads and builds the scene manager from an optional prefab's scene list. It then
 * lets the subclass adjust the feature flags, adds the FPS display and resource check those flags
 * ask for, and finally runs the subclass OnInit. Any failed step calls OnFatalError and then
 * Terminate, which runs OnTerminate, shuts down the scene manager and quits. Start, Update and
 * pause events only forward to subclass hooks.
 */
#region UsingDirective

using System;
using SolriRel;
using UnityEngine;

#endregion Using Directives⏎


namespace SolriRel
{
    /// <summary>
    /// Serializable so the flags can be set in the Inspector before the subclass adjusts them in
    /// OnPreSetFunctionList.
    /// </summary>
    [Serializable]
    public class MyAppMobileFuncList
    {
        public bool isCreateResourceCheck;
        public bool isViewFPS;
        public Vector3 viewFPSPos;
        public bool isUseGameTick;
        public float gameTickTime = 0.2f;
        public string sceneMainTagName = "SceneMain";
        public string strRMSLoadComplete = "RMSLoadComplete";

    }

    // @brief 각프로그램(AppTitle 페이스 )에서 베이스가 되는 클래스
    //
    //@remarks
    //앱에 1개만 붙여주세요
    public abstract class ComMyAppMobile : MonoBehaviour
    {
        /// <summary>
        /// Only isViewFPS, viewFPSPos and isCreateResourceCheck are read by this class.
        /// </summary>
        public MyAppMobileFuncList functionList = new MyAppMobileFuncList();
        public GameObject loadSceneInfoPrefab;
        public bool isTool;

        MySceneMobileMgr mySceneMgr;
        bool isTerminated;

        #region Properties
        public MySceneMobileMgr MySceneMgr { get { return mySceneMgr; } }
        public MyAppMobileFuncList FunctionList { get { return functionList; } }
        #endregion

        #region Abstract Method
        protected abstract bool OnInit();
        protected abstract void OnStart();
        protected abstract void OnPreSetFunctionList(MyAppMobileFuncList functionList);
        protected abstract void OnTerminate();
        protected abstract void OnFatalError();
        #endregion Abstract Method

        #region Abstract Method
        protected abstract void OnAppPause(bool isPause);
        protected virtual void OnUpdate() { }
        // 로딩 레벨의 비동기 로드가 끝나면 MySceneMobileMgr 가 부른다 (Android); 필요한 앱이 재정의
        public virtual void LoadCompleteEvent() { }
        #endregion Abstract Method

        #region Event
        void OnLevelWasLoaded(int level) { }

        bool Init()
        {
            return OnInit();
        }
        void Start()
        {
            if (isTerminated) return;
            OnStart();
        }
        void Awake()
        {
            // Keeps the root object, and every component added to it below, alive across scene
            // loads.
            DontDestroyOnLoad(this.gameObject);

            // The scene manager is built first so that Terminate, which calls
            // mySceneMgr.Terminate, has a manager on every later failure path.
            if (!CreateSceneMgr())
            {
                OnFatalError();
                Terminate();
                return;
            }

            // Runs before CreateFPS and CreateResourceCheck so that flags the subclass changes
            // here still take effect.
            OnPreSetFunctionList(functionList);

            if (!CreateFPS())
            {
                OnFatalError();
                Terminate();
                return;
            }

            if (!CreateResourceCheck())
            {
                OnFatalError();
                Terminate();
                return;
            }

            if (!Init())
            {
                OnFatalError();
                Terminate();
                return;
            }
            
        }
        void Update()
        {
            if (isTerminated) return;
            OnUpdate();
        }
        void OnApplicationQuit()
        {
            Terminate();
        }
        void OnApplicationPause(bool pause)
        {
            OnAppPause(pause);
        }
        #endregion Event


        bool CreateSceneMgr()
        {
            ComMyLoadSceneInfo comMyLoadSceneInfo = SetLoadSceneInfo();
            if (comMyLoadSceneInfo != null)
            {
                // The list comes from the prefab asset itself; nothing is instantiated.
                mySceneMgr = new MySceneMobileMgr(this, comMyLoadSceneInfo.loadSceneInfoList);
            }
            else
                mySceneMgr = new MySceneMobileMgr(this);

            // Both branches succeed, so this step never triggers the fatal-error path.
            return true;
        }

        bool CreateResourceCheck()
        {
            if (functionList.isCreateResourceCheck)
            {
                ComFLResourceCheck check = gameObject.AddComponent<ComFLResourceCheck>();
                if (check == null) return false;
                
            }
            return true;
        }

        /// <summary>
        /// Returns null when no prefab is assigned or the prefab lacks ComMyLoadSceneInfo;
        /// CreateSceneMgr then builds a manager without a list.
        /// </summary>
        ComMyLoadSceneInfo SetLoadSceneInfo()
        {
            GameObject prefabObject = loadSceneInfoPrefab;
            if (prefabObject == null)
                return null;
            ComMyLoadSceneInfo check = prefabObject.GetComponent<ComMyLoadSceneInfo>();


            if (check == null)
                return null;

            return check;
        }


        public bool CreateFPS()
        {
            if (functionList.isViewFPS)
            {
                ComHUDFPS comHUDFPS = gameObject.AddComponent<ComHUDFPS>();
                if (comHUDFPS == null) return false;
                // A false result from the HUD's Init counts as a fatal start-up failure in Awake.
                if (!comHUDFPS.Init(functionList.viewFPSPos))
                    return false;
            }
            return true;
        }
        
        public void Terminate()
        {
            if (isTerminated) return;
            isTerminated = true;
            OnTerminate();
            mySceneMgr.Terminate();
            Application.Quit();
        }

        public void LoadSceneOnly(int id)
        {
            mySceneMgr.Load(id);
        }

        public void LoadScene(int id)
        {
            mySceneMgr.Load(id);
        }
    }

    /// <summary>
    /// Serializable so ComMyLoadSceneInfo can show and edit a list of these in the Inspector.
    /// </summary>
    [Serializable]
    public class MyLoadSceneInfo
    {
        public string loadLevelName;
        public string levelName;
    }
}
