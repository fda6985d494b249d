/*
 * Central error and log handling reached through a single lazily created instance. Init chooses
 * whether to create an on-screen log component, a default error dialog component, or both on one
 * new GameObject, and which callbacks to use. The public overloads all funnel into the private
 * Init, filling in the default log size and null callbacks. Error fills one shared ErrorInfo and
 * either shows it in the dialog or passes it to the error callback. Log, ShowLog and
 * GetLogStringList forward to the log component.
 */
using UnityEngine;
using MS.Core;
using SolriRel;

namespace FENBEZO
{
    public class MyErrorSystem
    {
        public enum DEFAULT_ERR_UI_STYLE
        {
            USER_CONTENT,
            TITLE_FIRST_CATEGORY,
            TITLE_SECOND_CATEGORY,
            TITLE_ERROR_ID,
            CONTENT_FIRST_CATEGORY,
            CONTENT_SECOND_CATEGORY,
            CONTENT_ERROR_ID,
            END
        }

        // ELVARO.MySystem 의 GUIStyle 배열 인덱스 (DEFAULT_ERR_UI_STYLE 과 같은 순서; MAX 는 갯수)
        public enum DefaultGUIType
        {
            WARNING_MSG,
            TYPE_FIRST_CATE_INFO,
            TYPE_SECOND_CATE_INFO,
            TYPE_ERROR_ID_INFO,
            TYPE_FIRST_CATE_INFO_FILED,
            TYPE_SECOND_CATE_INFO_FILED,
            TYPE_ERROR_ID_INFO_FILED,
            MAX
        }

        public class ErrorInfo
        {
            public string firstCategory;
            public string secondCategory;
            public string errorID;
            public string userMsg;
            public string coderMsg;

            public ErrorInfo()
            {
            }
        }

        public delegate void DelegateCallBackDefaultErrGUIOK();
        public delegate void DelegateCallBackErrorProc(ErrorInfo info);
        public delegate void DelegateCallBackFilterErrorInfo(ErrorInfo info, int firstCategory, int secondCategory, int errorID);
        

        /// <summary>
        /// Defaults used by the Init overloads that take no log size.
        /// </summary>
        private const float DEFAULT_LOG_GUI_WIDTH = 300.0f;
        private const float DEFAULT_LOG_GUI_HEIGHT = 350.0f;
        private const int DEFAULT_LOG_GUI_LIST_COUNT = 30;

        /// <summary>
        /// Created on first Instance access; the constructor is private so this is the only
        /// instance.
        /// </summary>
        private static volatile MyErrorSystem instance;

        /// <summary>
        /// One ErrorInfo is reused for every Error call, so a callback or dialog that keeps the
        /// reference sees it overwritten by the next error.
        /// </summary>
        private ErrorInfo errorInfo = new ErrorInfo();

        private bool isUseDefaultErrorGUI;
        private bool isUseLogGUI;

        private UGUIDefaultLog defultLogGUI;
        private UGUIDefaultError defultLogErrorGUI;

        private DelegateCallBackErrorProc callBackErrorProc;
        /// <summary>
        /// When set, replaces the default number-to-string filling of the category and ID fields in
        /// Error.
        /// </summary>
        private DelegateCallBackFilterErrorInfo callBackFilterErrorInfo;
        private bool isCallInit;
        private int saveErrorID;

        private MyErrorSystem()
        {
        }

        public static MyErrorSystem Instance
        {
            get
            {
                if (null == instance)
                {
                    instance = new MyErrorSystem();
                }

                return instance;
            }
        }
        public bool IsCallInit
        {
            get
            {
                return isCallInit;
            }
        }
        public int SaveErrorID
        {
            get
            {
                return saveErrorID;
            }
            set
            {
                saveErrorID = value;
            }
        }

        public void SetCallBackFilterErrorInfo(DelegateCallBackFilterErrorInfo callback)
        {
            callBackFilterErrorInfo = callback;
        }

        public UGUIDefaultError DefultLogErrorGUI
        {
            get
            {
                return defultLogErrorGUI;
            }
        }

        public bool Init(bool isUseLogGUI, float logGUIWidth, float logGUIHeight, int logGUIListCount, DelegateCallBackErrorProc callBackErrorProc)
        {
            return Init(isUseLogGUI, logGUIWidth, logGUIHeight, logGUIListCount, false, null, callBackErrorProc);
        }

        public bool Init(bool isUseLogGUI, DelegateCallBackErrorProc callBackErrorProc)
        {
            return Init(isUseLogGUI, DEFAULT_LOG_GUI_WIDTH, DEFAULT_LOG_GUI_HEIGHT, DEFAULT_LOG_GUI_LIST_COUNT, false, null, callBackErrorProc);
        }

        /// <summary>
        /// These overloads leave callBackErrorProc null, so they suit setups that use the default
        /// error dialog.
        /// </summary>
        public bool Init(bool isUseLogGUI, float logGUIWidth, float logGUIHeight, int logGUIListCount,
            bool isUseDefaultErrorGUI, DelegateCallBackDefaultErrGUIOK callBackDefaultErrGUIOK)
        {
            return Init(isUseLogGUI, logGUIWidth, logGUIHeight, logGUIListCount, isUseDefaultErrorGUI, callBackDefaultErrGUIOK, null);
        }

        public bool Init(bool isUseLogGUI, bool isUseDefaultErrorGUI, DelegateCallBackDefaultErrGUIOK callBackDefaultErrGUIOK)
        {
            return Init(isUseLogGUI, DEFAULT_LOG_GUI_WIDTH, DEFAULT_LOG_GUI_HEIGHT, DEFAULT_LOG_GUI_LIST_COUNT, isUseDefaultErrorGUI, callBackDefaultErrGUIOK, null);
        }

        public bool Init(bool isUseLogGUI, bool isUseDefaultErrorGUI)
        {
            return Init(isUseLogGUI, DEFAULT_LOG_GUI_WIDTH, DEFAULT_LOG_GUI_HEIGHT, DEFAULT_LOG_GUI_LIST_COUNT, isUseDefaultErrorGUI, null, null);
        }

        /// <summary>
        /// Both components go on the same GameObject named DefaultUI; the second block creates it
        /// only if the log block did not. isCallInit becomes true only when every requested
        /// component was added and initialised, and a false return leaves the flags already
        /// assigned.
        /// </summary>
        private bool Init(bool isUseLogGUI, float logGUIWidth, float logGUIHeight, int logGUIListCount,
            bool isUseDefaultErrorGUI, DelegateCallBackDefaultErrGUIOK callBackDefaultErrGUIOK, DelegateCallBackErrorProc callBackErrorProc)
        {
            this.isUseLogGUI = isUseLogGUI;
            this.isUseDefaultErrorGUI = isUseDefaultErrorGUI;
            this.callBackErrorProc = callBackErrorProc;
            

            GameObject obj = null;

            if (this.isUseLogGUI)
            {
                obj = new GameObject("DefaultUI");
                if (null == obj)
                {
                    return false;
                }

                defultLogGUI = obj.AddComponent<UGUIDefaultLog>();
                if (null == defultLogGUI)
                {
                    return false;
                }
                defultLogGUI.Init(logGUIWidth, logGUIHeight, logGUIListCount);
            }

            if (isUseDefaultErrorGUI)
            {
                if (null == obj)
                {
                    obj = new GameObject("DefaultUI");
                    if (null == obj)
                    {
                        return false;
                    }
                }
                defultLogErrorGUI = obj.AddComponent<UGUIDefaultError>();
                if (null == defultLogErrorGUI)
                {
                    return false;
                }
                defultLogErrorGUI.Init(callBackDefaultErrGUIOK);
            }

            isCallInit = true;

            return true;
        }

        public void SetFontToDefaultErrorUI(Font font)
        {
            if (null != defultLogErrorGUI)
            {
                defultLogErrorGUI.MyFont = font;
            }
        }

        /// <summary>
        /// Requires the default error dialog; the enum value is used directly as the index into its
        /// styles.
        /// </summary>
        public GUIStyle GetStyleFromDefaultErrorUI(DEFAULT_ERR_UI_STYLE style)
        {
            return defultLogErrorGUI.styles[(int)style];
        }

        public void Error(int firstCategory, int secondCategory, int errorID, string userMsg, string coderMsg)
        {
            // Without a filter the three numbers are stored as decimal strings, e.g. 2, 5, 1003
            // become "2", "5", "1003"; with a filter, the filter alone sets those fields, and
            // whatever it leaves unset keeps the previous error's values.
            if (null == callBackFilterErrorInfo)
            {
                errorInfo.firstCategory = firstCategory.ToString();
                errorInfo.secondCategory = secondCategory.ToString();
                errorInfo.errorID = errorID.ToString();
            }
            else
            {
                callBackFilterErrorInfo(errorInfo, firstCategory, secondCategory, errorID);
            }
            errorInfo.userMsg = userMsg;
            errorInfo.coderMsg = coderMsg;

            // Shows the default error dialog when Init enabled it; otherwise passes the info to
            // the error callback from Init, if one was given.
            if (isUseDefaultErrorGUI)
            {
                defultLogErrorGUI.SetErrorInfo(errorInfo);
                defultLogErrorGUI.Show(true);
            }
            else if (null != callBackErrorProc)
            {
                callBackErrorProc(errorInfo);
            }
        }

        public void Log(string msg)
        {
            // Messages are dropped silently when Init did not create the log component; ShowLog
            // and GetLogStringList have no such check and need it.
            if (null != defultLogGUI)
            {
                defultLogGUI.AddString(msg);
            }
        }

        public void ShowLog(bool isShow)
        {
            defultLogGUI.Show(isShow);
        }

        public QueueFixCnt<string> GetLogStringList()
        {
            return defultLogGUI.GetStringList();
        }


    }
}
