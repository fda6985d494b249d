/*
 * Maps numeric error codes to handling actions and reports crashes. Initialize loads FLDBErrorCode
 * records into a dictionary keyed by ErrorCode and attaches FLComErrorHandler, which forwards
 * Unity exception logs to ProcessUnhandledException. Process looks up a code and calls one of the
 * abstract On* hooks chosen by its ProcessType; codes flagged for sending are first reported to
 * Bugsnag and finished through CompleteSendServer. m_IsProcessing lets only one error be handled
 * at a time, and m_CrashType tells CompleteSendServer whether to finish a managed error or a saved
 * crash report.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;

namespace SolriRel
{
    [Serializable]
    public class FLDBErrorCode
    {
        /// <summary>
        /// This is the lookup key in the manager's dictionary; if the list repeats a code, the
        /// first record wins.
        /// </summary>
        public int ErrorCode;
        public int ErrorType;
        public int TextID;
        /// <summary>
        /// Picks which On* hook Process or CompleteSendServer calls.
        /// </summary>
        public FL_ERROR_PROCESS_TYPE ProcessType;
        /// <summary>
        /// Key into the sync functions registered through AddSysnFunc; it is read only for SYNC
        /// records, and an unregistered id makes the SYNC case do nothing.
        /// </summary>
        public int SyncID;
        /// <summary>
        /// When true and ProcessType is not NOTICE, RETRY or SYNC, Process reports the code to
        /// Bugsnag before dispatching.
        /// </summary>
        public bool IsSendToServer;
        public bool ShowPopup;
    }
}

[AddComponentMenu("BS/SystemDataNG/Single/ComNGCDBErrorCode")]
public class FLComDBErrorCode : MonoBehaviour
{
    /// <summary>
    /// Error records edited on a scene object, in the same form that Initialize takes.
    /// </summary>
    public List<SolriRel.FLDBErrorCode> dataInfoList = new List<SolriRel.FLDBErrorCode>();
}

namespace SolriRel
{
    public class FLComErrorHandler : MonoBehaviour
    {
        private FLErrorCodeMgr m_ErrorMgr;
        private bool m_IsInit = false;

        #region Mono Method
        void OnEnable()
        {
            // Unity calls HandleLog for each log message while this component is enabled;
            // OnDisable unregisters it by passing null.
            Application.RegisterLogCallback(HandleLog);
        }
        
        void OnDisable()
        {
            Application.RegisterLogCallback(null);
        }
        #endregion

        //공용 실행 
        public void Initialize(FLErrorCodeMgr errorMgr)
        {
            m_ErrorMgr = errorMgr;
            m_IsInit = true;
        }

        /// <summary>
        /// Only Exception entries are acted on: they are reported to Bugsnag, then passed to the
        /// manager as a Unity exception, with the stack trace as the first argument and the message
        /// as the second.
        /// </summary>
        private void HandleLog(string logEntry, string stackTrace, LogType logType)
        {
            switch (logType)
            {
                case LogType.Exception:
                    Bugsnag.AddToTab("Message", "Exception ," + stackTrace, logEntry);
                    Bugsnag.Notify(new Exception("Bratevia start"));//버그스낵 보고 Bratevia 와 Prata 구분 자료용
                    m_ErrorMgr.ProcessUnhandledException(stackTrace, logEntry, true);
                    break;
            }
        }
    }

    /// <summary>
    /// A snapshot of device details plus a stack trace, built by
    /// GetErrorInformationWithoutStackTrace.
    /// </summary>
    public class FLErrorInformation
    {
        public string m_DeviceModel;
        public string m_OperatingSystem;
        public string m_ProcessorType;
        public string m_GraphicsDeviceName;
        public string m_GraphicsDeviceVendor;
        public string m_StackTrace;

        public FLErrorInformation(string deviceModel, string operatingSystem, string processorType, string graphicsDeviceName, string graphicsDeviceVendor, string stackTrace)
        {
            m_DeviceModel = deviceModel;
            m_OperatingSystem = operatingSystem;
            m_ProcessorType = processorType;
            m_GraphicsDeviceName = graphicsDeviceName;
            m_GraphicsDeviceVendor = graphicsDeviceVendor;
            m_StackTrace = stackTrace;
        }
    }

    /// <summary>
    /// Holds what CompleteSendServer needs to finish a deferred error; m_IsRegister is true only
    /// when m_DBErrorCode is a registered record.
    /// </summary>
    public class FLErrorCodeSendServerArgs
    {
        public bool m_IsRegister;
        public FLDBErrorCode m_DBErrorCode;
        public FLWCFWeb m_Web;
        public object m_Args;

        public FLErrorCodeSendServerArgs(FLDBErrorCode dbErrorCode, FLWCFWeb web, object args, bool isRegister)
        {
            m_DBErrorCode = dbErrorCode;
            m_Web = web;
            m_Args = args;
            m_IsRegister = isRegister;
        }
    }
}

namespace SolriRel
{
    public class FLErrorArgs
    {
        public int uid { get; set; }

        public List<string> args;

        public FLErrorArgs(int uid, List<string> args)
        {
            this.uid = uid;
            this.args = args;
        }
    }

	/// <summary>
	/// Subclasses implement the abstract hooks; this base class decides which hook runs and when.
	/// </summary>
	public abstract class FLErrorCodeMgr
	{
        /// <summary>
        /// IN_MANAGEING marks an error from Process, UNHANDLED an exception from Unity's log, and
        /// CRASH_OTHER_LAN a saved crash report read by CheckCrashReport.
        /// </summary>
        public enum CRASH_TYPE
        {
            IN_MANAGEING,
            UNHANDLED,
            CRASH_OTHER_LAN
        }

        public delegate void DelegateCompleteCrashReport();

		private bool m_IsInit = false;
		/// <summary>
		/// Set while an error is being handled, and Process ignores new errors until it is cleared.
		/// On the send-to-server paths it is cleared only in CompleteSendServer.
		/// </summary>
		private bool m_IsProcessing = false;

        private Dictionary<int, BSModalDlgMgr.DelegateFunc> m_SyncDic = new Dictionary<int, BSModalDlgMgr.DelegateFunc>();
        private Dictionary<int, FLDBErrorCode> m_DBErrorDic = new Dictionary<int, FLDBErrorCode>();

		private object m_Args = null;

		private FLComErrorHandler m_Handler = null;
        
        private CRASH_TYPE m_CrashType = CRASH_TYPE.IN_MANAGEING;

        /// <summary>
        /// Pending work for CompleteSendServer; it is cleared there and by Clear.
        /// </summary>
        private FLErrorCodeSendServerArgs m_SendServerArgs = null;

        private DelegateCompleteCrashReport m_CompleteCrashReportFunc = null;

        #region Abstract Mehtod
        protected abstract bool OnInit();
        protected abstract void OnRetry(FLDBErrorCode dbErr, object args);
        protected abstract void OnRetryWeb(FLDBErrorCode dbErr, FLWCFWeb web, object args);
        protected abstract void OnSync(FLDBErrorCode dbErr, BSModalDlgMgr.DelegateFunc syncFunc, object args);
        protected abstract void OnNotice(FLDBErrorCode dbErr, object args);
        protected abstract void OnExit(FLDBErrorCode dbErr, object args);
        protected abstract void OnRestart(FLDBErrorCode dbErr, object args);
        protected abstract void OnSendServer(FLDBErrorCode dbErr, FLErrorInformation info, object args);
        protected abstract void OnSendServerWithoutErrCode(int errorNo, FLErrorInformation info, object args);
		protected abstract void OnRegisterSyncFunc();
        protected abstract void OnNotFoundErrorNo(int errorNo, string stackTrace, object args);
        protected abstract void OnSendServerUnhandledException(FLErrorInformation info, bool isCrashReport);
#endregion

        #region Public Method
        public bool Initialize(GameObject go, bool isSendToServer, List<FLDBErrorCode> dataInfoList)
		{
			// Runs once until Clear resets m_IsInit; later calls return true without reloading
			// anything.
			if (m_IsInit == false)
			{
				if (OnInit() == false)
				{
					return false;
				}
				
                // Reuses an existing handler component on go; otherwise it adds one.
                m_Handler = go.GetComponent<FLComErrorHandler>();
                if (m_Handler == null)
                    m_Handler = go.AddComponent<FLComErrorHandler>();
                if (m_Handler == null)
                {
                    return false;
                }
                
                m_Handler.Initialize(this);
                
                foreach (FLDBErrorCode item in dataInfoList)
                {                    
                    if (m_DBErrorDic.ContainsKey(item.ErrorCode))
                       continue;
                    
                    m_DBErrorDic.Add(item.ErrorCode, item);
                }

				// Called after the dictionary is filled, so the hook can register sync functions
				// through AddSysnFunc.
				OnRegisterSyncFunc();
                
                m_IsInit = true;
			}

			return true;
		}

        protected void AddSysnFunc(int id, BSModalDlgMgr.DelegateFunc func)
        {
            // The first function registered for an id is kept; later ones for the same id are
            // ignored.
            if (m_SyncDic.ContainsKey(id) == false)
            {
                m_SyncDic.Add(id, func);
            }
        }

		// 프로세싱 하기 전에 Sync 함수에서 사용한 Arguments 를 저장해준다
		public void SetArgsForSync(object args)
		{
			m_Args = args;
		}

		public void Process(int errorNo, FLWCFWeb web = null, object args = null)
		{
			Process(errorNo, null, false, web, args);
		}

		// 게임 오브젝트도 비활성화 해줘서 재시작 비활성화
		public void ProcessClientFatalError(int errorNo, GameObject gameObject, bool isSendServer = true, object args = null)
		{
			Process(errorNo, gameObject, isSendServer, null, args);
		}

		public void Process(int errorNo, GameObject gameObject, bool isSendServer, FLWCFWeb web = null, object args = null)
		{
			if (gameObject != null)
			{
				// The object is deactivated even when another error is already being processed and
				// this call is dropped.
				gameObject.SetActive(false);
			}

			if (m_IsProcessing == false)
			{
				m_IsProcessing = true;
				
				FLDBErrorCode errCode = null;
                m_CrashType = CRASH_TYPE.IN_MANAGEING;
				if (m_DBErrorDic.TryGetValue(errorNo, out errCode))
				{
					// Registered codes flagged for sending take this path. Bugsnag is notified
					// with the code number as the message, and CompleteSendServer then runs the
					// same dispatch at once, reading from m_SendServerArgs.
					if (errCode.IsSendToServer && !(errCode.ProcessType == FL_ERROR_PROCESS_TYPE.NOTICE || errCode.ProcessType == FL_ERROR_PROCESS_TYPE.RETRY || errCode.ProcessType == FL_ERROR_PROCESS_TYPE.SYNC)) //요렇게 하는 이유는 위에 3개는 로그인을 접속시키기 때문에 보고할 이유가 없다.
					{
						string str = "GameObject name - ";

						if (gameObject != null)
						{
							str += gameObject.name;
						}

						m_SendServerArgs = new FLErrorCodeSendServerArgs(errCode, web, args, true);
						FLErrorInformation info = GetErrorInformationWithoutStackTrace(StackTraceUtility.ExtractStackTrace());
                        Bugsnag.Notify(new Exception(errorNo.ToString()));
                        CompleteSendServer();

						return;
					}
					
					// Direct dispatch by ProcessType; a type not listed here, or a SYNC id with no
					// registered function, does nothing.
					switch (errCode.ProcessType)
					{
						case FL_ERROR_PROCESS_TYPE.NOTICE:
							OnNotice(errCode, args);
							break;

						case FL_ERROR_PROCESS_TYPE.EXIT:
							OnExit(errCode, args);
							break;

						case FL_ERROR_PROCESS_TYPE.RESTART:
							OnRestart(errCode, args);
							break;

						case FL_ERROR_PROCESS_TYPE.SYNC:
							if (m_SyncDic.ContainsKey(errCode.SyncID))
							{
								OnSync(errCode, m_SyncDic[errCode.SyncID], args);
							}
							break;

						case FL_ERROR_PROCESS_TYPE.RETRY:
							if (web != null)
							{
								OnRetryWeb(errCode, web, args);
							}
							else
							{
								OnRetry(errCode, args);
							}
							break;
					}
				}
				else
				{
					// Unreal Server Handling
					if (isSendServer)
					{
                        // Unknown code with sending requested: m_SendServerArgs is marked
                        // unregistered, so CompleteSendServer only clears it. The return leaves
                        // m_IsProcessing set until CompleteSendServer is called.
                        m_SendServerArgs = new FLErrorCodeSendServerArgs(null, null, null, false);
						FLErrorInformation info = GetErrorInformationWithoutStackTrace(StackTraceUtility.ExtractStackTrace());
						OnSendServerWithoutErrCode(errorNo, info, args);
						return;
					}
					else
					{
						// Unknown code without sending: the hook gets the current stack trace, and
						// processing ends below.
						OnNotFoundErrorNo(errorNo, StackTraceUtility.ExtractStackTrace(), args);
					}
				}

				m_IsProcessing = false;
			}
		}

		public void CompleteSendServer()
		{
            // m_CrashType selects how to finish: IN_MANAGEING replays the dispatch from
            // m_SendServerArgs, CRASH_OTHER_LAN finishes a crash report, and UNHANDLED only clears
            // m_IsProcessing.
            if (m_CrashType == CRASH_TYPE.IN_MANAGEING)
            {
                if (m_SendServerArgs != null)
                {
                    if (m_SendServerArgs.m_IsRegister)
                    {
                        FLDBErrorCode errCode = m_SendServerArgs.m_DBErrorCode;
                        switch (errCode.ProcessType)
                        {
                            case FL_ERROR_PROCESS_TYPE.NOTICE:
                                OnNotice(errCode, m_SendServerArgs.m_Args);
                                break;

                            case FL_ERROR_PROCESS_TYPE.EXIT:
                                OnExit(errCode, m_SendServerArgs.m_Args);
                                break;

                            case FL_ERROR_PROCESS_TYPE.RESTART:
                                OnRestart(errCode, m_SendServerArgs.m_Args);
                                break;

                            case FL_ERROR_PROCESS_TYPE.SYNC:
                                if (m_SyncDic.ContainsKey(errCode.SyncID))
                                {
                                    OnSync(errCode, m_SyncDic[errCode.SyncID], m_SendServerArgs.m_Args);
                                }
                                break;

                            case FL_ERROR_PROCESS_TYPE.RETRY:
                                if (m_SendServerArgs.m_Web != null)
                                {
                                    OnRetryWeb(errCode, m_SendServerArgs.m_Web, m_SendServerArgs.m_Args);
                                }
                                else
                                {
                                    OnRetry(errCode, m_SendServerArgs.m_Args);
                                }
                                break;
                        }
                    }
                    
                    m_SendServerArgs = null;
                }
            }
            else if (m_CrashType == CRASH_TYPE.CRASH_OTHER_LAN)
            {
                CompleteCrashReport();
            }

			m_IsProcessing = false;
		}
        
		// 클리어시 다시 초기화 가능하도록
		public void Clear()
		{
			// Resets m_IsInit so the next Initialize reloads codes and sync functions; m_Handler,
			// m_IsProcessing and m_CrashType keep their values.
			m_Args = null;
			m_IsInit = false;
			m_SyncDic.Clear();
			m_DBErrorDic.Clear();
            
            m_SendServerArgs = null;
		}

        public FLDBErrorCode GetDBErrorCode(int errorNo)
        {
            FLDBErrorCode errCode = null;
            // Returns null for a number that is not registered.
            m_DBErrorDic.TryGetValue(errorNo, out errCode);
            return errCode;
        }
        
        public string GetCrashReport()
        {
            // The crash report file sits under the platform save root; any read failure, including
            // a missing file, yields null.
            string path = MyUtilSaveLoadData.GetSaveRootPathByPlatform(string.Empty) + "CrashReport_Android.txt";
            
            string message = null;
                        
            try
            {
                message = File.ReadAllText(path);
            }
            catch(Exception)
            {
                return null;
            }
            
            return message;
        }
        
        public bool CheckCrashReport(DelegateCompleteCrashReport completeCrashReportFunc)
        {
            string message = GetCrashReport();
            // The callback is stored before the checks, so it is replaced even when false is
            // returned.
            m_CompleteCrashReportFunc = completeCrashReportFunc;
            
            if (string.IsNullOrEmpty(message))
            {
                return false;
            }
            
            // Needs Initialize to have run, since only Initialize sets m_Handler.
            if (m_Handler == null)
            {
                return false;
            }
            
            // Reported as a non-Unity crash: m_CrashType becomes CRASH_OTHER_LAN and the hook gets
            // isCrashReport true. When CompleteSendServer is then called, it ends in
            // CompleteCrashReport.
            ProcessUnhandledException(message, null, false);
            return true;
        }
        
        private void CompleteCrashReport()
        {
            if (m_CompleteCrashReportFunc != null)
            {
                m_CompleteCrashReportFunc();
            }
            
            string path = MyUtilSaveLoadData.GetSaveRootPathByPlatform(string.Empty) + "CrashReport_Android.txt";
            // The file is deleted after the callback runs, so the next CheckCrashReport does not
            // find the same report again.
            File.Delete(path);
        }
        
        public void ProcessUnhandledException(string stackTrace, string logEntry, bool isUnity)
        {
            // Skipped while a Process error is pending; unlike Process, this method does not set
            // m_IsProcessing itself.
            if (m_IsProcessing == false)
            {
                if (isUnity)
                {
                    m_CrashType = CRASH_TYPE.UNHANDLED;
                }
                else
                {
                    m_CrashType = CRASH_TYPE.CRASH_OTHER_LAN;
                }
                
                if (string.IsNullOrEmpty(logEntry) == false)
                {
                    // The log message becomes the first line of the reported text, and the stack
                    // trace follows it.
                    stackTrace = logEntry + "\n" + stackTrace;
                }
                
                FLErrorInformation info = GetErrorInformationWithoutStackTrace(stackTrace);
                // isCrashReport is true only on the saved-file path through CheckCrashReport.
                OnSendServerUnhandledException(info, !isUnity);
            }
        }
        #endregion

        #region MyRegion
        public FLErrorInformation GetErrorInformationWithoutStackTrace(string stackTrace)
        {
            // Device values are read from SystemInfo at call time; the given stackTrace is stored
            // unchanged.
            return new FLErrorInformation(SystemInfo.deviceModel, SystemInfo.operatingSystem, SystemInfo.processorType,
                SystemInfo.graphicsDeviceName, SystemInfo.graphicsDeviceVendor, stackTrace);
        }
        #endregion
	}
}
