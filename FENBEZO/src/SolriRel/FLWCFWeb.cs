/*
 * Base class for one request to the game server, run as a coroutine on a caller-supplied
 * MonoBehaviour. A Process overload stores settings through SetValue and starts Routine. Routine
 * builds a form with the message type and session id, lets the subclass fill it, serializes it to
 * JSON, encrypts it when NGCWCFWebMgr holds an encryptor and POSTs it, or sends a plain GET when
 * form data is off. The reply is decrypted, decoded and checked for error code 1021 and for a
 * closed session. The cookie and session id are then saved on ZENREROGameDocument before OnSuccess
 * runs. The static hooks are shared by every request.
 */
using UnityEngine;
using System;
using System.Collections;
using JsonFx.Json;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;

namespace SolriRel
{
    public abstract class FLWCFWeb
    {
        internal static readonly string kHeaderDelimeter = "\n";
        internal static readonly string kHeaderFieldDelimeter = ":";
        internal static readonly string kVersionHeaderField = "VER";
		internal static readonly string kPluginVersionHeaderField = "PVER";
        internal static readonly string kLengthHeaderField = "LEN";
        internal static readonly string kEncryptionHeaderField = "ENC";
		
        public delegate void DelegateStartProcessFunc(object args);
        public delegate void DelegateEndProcessFunc(object args);
        /// <summary>
        /// Receives the failing request on every path through ProcessFailing, where IsRetry and
        /// Retry let it decide whether to resend.
        /// </summary>
        public delegate void DelegateCommonProcessOnFail(FLWCFWeb web);
		
        protected string url;
        protected string key;
        protected MonoBehaviour coroutineCom;
        protected WWW www;
        protected bool isUseFormData;
        protected string text;
        protected bool isUseProcessFunc;
        protected object processFuncArgs;
        protected bool isRetry;

        public string Key { get { return key; } }
        public bool IsRetry { get { return isRetry; } }

        /// <summary>
        /// Static, so one start and end pair serves every request; Routine calls them only when
        /// isUseProcessFunc is set, passing processFuncArgs.
        /// </summary>
        public static DelegateStartProcessFunc startProcessFunc;
        public static DelegateEndProcessFunc endProcessFunc;
        public static DelegateCommonProcessOnFail commonProcessOnFailFunc;
        /// <summary>
        /// Shared by all instances: while a request that set isUseOneWebConnectting is in flight,
        /// any other such request quits at once without calling any hook or callback.
        /// </summary>
        public static bool isWebConnectting;
        private bool isUseOneWebConnectting;

        //デフォルトのエンコードを統一させる為にこちらに直接定義して編集可能にします。
        protected FLWebEncodeType endcodeType = FLWebEncodeType.UTF8;

        //便利の為に設置したメソッドです。
        protected abstract void OnSuccess(string resultText);
        protected abstract void OnFail(string err);
        /// <summary>
        /// Subclasses add their parameters here; returning false cancels the request before
        /// sending, running the end hook but neither OnSuccess nor OnFail.
        /// </summary>
        protected abstract bool OnProcessFormData(Dictionary<string, object> form);

        /// <summary>
        /// Leaves key untouched, so a keyless Process sends whatever key an earlier call stored, or
        /// null.
        /// </summary>
        private void SetValue(string url, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseFormData, bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.url = url;
            this.coroutineCom = coroutineCom;
            this.endcodeType = endcodeType;
            this.isUseFormData = isUseFormData;
            this.isUseProcessFunc = isUseProcessFunc;
            this.processFuncArgs = processFuncArgs;
            this.isRetry = isRetry;
			this.isUseOneWebConnectting = isUseOneWebConnectting;
        }

        /// <summary>
        /// Only stores settings, with form data always on; Retry is what sends them.
        /// </summary>
        public void SetValue(string url, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.url = url;
            this.coroutineCom = coroutineCom;
            this.endcodeType = endcodeType;
            this.isUseFormData = true;
            this.isUseProcessFunc = isUseProcessFunc;
            this.processFuncArgs = processFuncArgs;
            this.isRetry = isRetry;
			this.isUseOneWebConnectting = isUseOneWebConnectting;
        }

        private void SetValue(string url, string key, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseFormData, bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.url = url;
            this.key = key;
            this.coroutineCom = coroutineCom;
            this.endcodeType = endcodeType;
            this.isUseFormData = isUseFormData;
            this.isUseProcessFunc = isUseProcessFunc;
            this.processFuncArgs = processFuncArgs;
            this.isRetry = isRetry;
			this.isUseOneWebConnectting = isUseOneWebConnectting;
        }

        public void SetValue(string url, string key, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.url = url;
            this.key = key;
            this.coroutineCom = coroutineCom;
            this.endcodeType = endcodeType;
            this.isUseFormData = true;
            this.isUseProcessFunc = isUseProcessFunc;
            this.processFuncArgs = processFuncArgs;
            this.isRetry = isRetry;
			this.isUseOneWebConnectting = isUseOneWebConnectting;
        }

        /// <summary>
        /// Returns dt unchanged when there is no encryptor. When there is one, it returns the array
        /// encrypted in place and adds an X-iFun-Enc header holding the encryption type as an int.
        /// It returns null when the body is empty or Encrypt returns zero or less.
        /// </summary>
        private byte[] EncryptThenSendMessage(Hashtable header, byte[] dt)
        {
            if (NGCWCFWebMgr.Instance.Encryptor != null)
            {
                if (dt.Length > 0)
                {
                    string sign = string.Empty;
                    var enc = NGCWCFWebMgr.Instance.Encryptor;
                    var segt = new ArraySegment<byte>(dt);
                    // Input and output are the same segment, so the result is read back from dt's
                    // own array.
                    var result = enc.Encrypt(segt, segt, ref sign);
                    if (result <= 0)
                    {
                        return null;
                    }

                    header.Add("X-iFun-Enc", System.Convert.ToInt32(enc.encryption));

                    return segt.Array;
                }
                return null;
            }

            return dt;
        }

        /// <summary>
        /// Mirror of the encryption step: decrypts in place when an encryptor is set and returns
        /// null on a result of zero or less, otherwise the bytes unchanged. It also runs on GET
        /// replies.
        /// </summary>
        private byte[] TryToDecodeBody(byte[] dt)
        {
            if (NGCWCFWebMgr.Instance.Encryptor != null)
            {
                var segt = new ArraySegment<byte>(dt);
                var enc = NGCWCFWebMgr.Instance.Encryptor;
                var sign = string.Empty;
                var result = enc.Decrypt(segt, segt, sign);
                if (result <= 0)
                {
                    return null;
                }

                return segt.Array;
            }

            return dt;
        }

        private IEnumerator Routine()
        {
            // A skipped request gets no hooks, OnFail or OnSuccess, so the caller sees no result
            // at all.
            if (isWebConnectting && isUseOneWebConnectting)
                yield break;

            Dictionary<string, object> form = new Dictionary<string, object>();
            Hashtable hash = new Hashtable();

            //パラメーター追加
            form.Add("_msgtype", key);
            // The session id travels in the body as _sid and is left out until a reply has
            // supplied one.
            if (!string.IsNullOrEmpty(NGCGameDocument.Instance.SID))
            {
                form.Add("_sid", NGCGameDocument.Instance.SID);
            }

            // Sends back the value saved from an earlier reply's SET-COOKIE header.
            if (!string.IsNullOrEmpty(NGCGameDocument.Instance.IFUN_COOKIE))
            {
                hash.Add("COOKIE", NGCGameDocument.Instance.IFUN_COOKIE);
            }
            
            hash.Add("Method-Type", "POST");
            hash.Add("Content-Type", "application/x-www-form-urlencoded");

            // Claimed before the form is filled in; the cancel path, the encryption failure, the null www path and the
            // arrival of the reply release it.
            if (isUseOneWebConnectting)
                isWebConnectting = true;

            if (isUseFormData)
            {
                if (isUseProcessFunc)
                {
                    if (startProcessFunc != null)
                        startProcessFunc(processFuncArgs);
                }

                if (OnProcessFormData(form) == false)
                {
                    if (isUseOneWebConnectting)
                        isWebConnectting = false;

                    if (isUseProcessFunc)
                    {
                        if (endProcessFunc != null)
                            endProcessFunc(processFuncArgs);
                    }

                    yield break;
                }

                // The body is always UTF-8 JSON; endcodeType only governs how the reply is
                // decoded.
                string data = JsonWriter.Serialize(form);
                var dt = Encoding.UTF8.GetBytes(data);
                dt = EncryptThenSendMessage(hash, dt);
                if (dt == null)
                {
                    if (isUseOneWebConnectting)
                        isWebConnectting = false;

                    OnFail("Encrpyt Error");
                    ProcessFailing();
                    yield break;
                }

                // Added after encryption so it gives the length of the bytes actually sent.
                hash.Add("Content-Length", dt.Length);
                
                www = new WWW(url, dt, hash);
            }
            else
            {
                if (isUseProcessFunc)
                {
                    if (startProcessFunc != null)
                        startProcessFunc(processFuncArgs);
                }

                // Without form data this is a plain GET with none of the headers, session id or
                // encryption built above.
                www = new WWW(url);
            }

            if (www == null)
            {
                if (isUseOneWebConnectting)
                    isWebConnectting = false;

                OnFail("www is null");
                ProcessFailing();
                yield break;
            }

            // Suspends the coroutine until the download finishes or fails.
            yield return www;
			
            if (isUseOneWebConnectting)
                isWebConnectting = false;
			
            // A null or empty error string counts as success.
            if (object.ReferenceEquals(www.error, null) == false && www.error.Length != 0)
            {
                OnFail(www.error);
                ProcessFailing();
            }
            else
            {
                text = string.Empty;
                // Raw bytes are decrypted first, then turned into text by StringEncode according
                // to endcodeType.
                var dt = TryToDecodeBody(www.bytes);
                if (dt == null)
                {
                    OnFail("Decode Error");
                    ProcessFailing();
                    yield break;
                }
                StringEncode(dt, ref text);

                #region エラーの処理

                NGCWCFWebResultDefault errorResult = null;
                // Every reply is first read as NGCWCFWebResultDefault, only to check its
                // ErrorCode.
                NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(text, ref errorResult);
                // Code 1021 shows the server's message in a modal dialog whose OK runs
                // ComZENREROApp.root.Terminate. No cookie, session id or OnSuccess follows.
                if (errorResult.ErrorCode == 1021)
                {
                    NGCWCFWebResultMessage result = null;
                    NGCWCFWebResult<NGCWCFWebResultMessage>.GetData(text, ref result);

                    BSModalDlgMgr.root.ShowDlg(result.Message, BSModalDlgMgr.TYPE.OK, ComNGCApp.root.Terminate, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
                    if (isUseProcessFunc)
                    {
                        if (endProcessFunc != null)
                            endProcessFunc(processFuncArgs);
                    }
                    yield break;
                }
                #endregion

                // A cookie is taken only while none is held, so later SET-COOKIE headers do not
                // replace it until the session-closed path clears it.
                if (string.IsNullOrEmpty(NGCGameDocument.Instance.IFUN_COOKIE))
                {
                    if (www.responseHeaders.ContainsKey("SET-COOKIE"))
                        NGCGameDocument.Instance.IFUN_COOKIE = www.responseHeaders["SET-COOKIE"];
                }

                IFunJsonHelper result1 = null;
                NGCWCFWebResult<IFunJsonHelper>.GetData(text, ref result1);
                // Overwritten from every reply that gets this far, so the next request carries the
                // id the server just returned.
                NGCGameDocument.Instance.SID = result1._sid;

                // A closed session shows a dialog leading to GoToLoginScene, using the timeout
                // text when the body mentions session time out. The id and cookie are cleared so
                // the next request starts without them, and OnSuccess is skipped.
                if(result1._msgtype == "_session_closed")
                {
                    if(text.Contains("session time out"))
                        SystemDialog.showDialog(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Session_Timeout),  FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK), null, GoToLoginScene, null);
                    else
                        SystemDialog.showDialog(FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Session_Closed),  FLLocalizeMgr.Instance.Find(DefineNGCGamePlay.TEXT_ID_OK), null, GoToLoginScene, null);
                    NGCGameDocument.Instance.SID = string.Empty;
                    NGCGameDocument.Instance.IFUN_COOKIE = string.Empty;

                    if(isUseProcessFunc)
                    {
                        if(endProcessFunc != null)
                            endProcessFunc(processFuncArgs);
                    }
                    yield break;
                }

                // Reached only by replies that passed decryption, the 1021 check and the session
                // check.
                OnSuccess(text);
                if(isUseProcessFunc)
                {
                    if(endProcessFunc != null)
                        endProcessFunc(processFuncArgs);
                }
            }
            
        }

        /// <summary>
        /// OK action of the session dialogs: calls UnlockProcess when useWELVIVIK is on, destroys the
        /// lobby chat root if present, then loads the login scene set.
        /// </summary>
        void GoToLoginScene()
        {
            if(ComNGCApp.root.useWELVIVIK)
                NPAccountMgr.Instance.UnlockProcess();

            if(ComNGCNetIFLobbyChatRoot.root != null)
                GameObject.Destroy(ComNGCNetIFLobbyChatRoot.root);

            NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOGIN, ComNGCSceneLogin.LoadResultScene, true, true);
        }

        /// <summary>
        /// Shared tail of the failure paths after OnFail: the global fail hook sees this request
        /// first, then the end hook runs.
        /// </summary>
        private void ProcessFailing()
        {
            if (commonProcessOnFailFunc != null)
                commonProcessOnFailFunc(this);

            if (isUseProcessFunc)
            {
                if (endProcessFunc != null)
                    endProcessFunc(processFuncArgs);
            }
        }

        /// <summary>
        /// Reruns Routine with the settings from the last Process or SetValue on the same coroutine
        /// owner; the form is rebuilt, so OnProcessFormData runs again.
        /// </summary>
        public void Retry()
        {
            coroutineCom.StartCoroutine(Routine());
        }

        private void StringEncode(ref string text)
        {
            switch (endcodeType)
            {
                case FLWebEncodeType.UTF8:
                    text = System.Text.Encoding.UTF8.GetString(www.bytes);
                    break;

                case FLWebEncodeType.DEFAULT:
                    text = www.text;
                    break;
            }
        }

        /// <summary>
        /// DEFAULT uses the platform's default code page; any other value leaves text as the empty
        /// string Routine set.
        /// </summary>
        private void StringEncode(byte[] buffer, ref string text)
        {
            switch (endcodeType)
            {
                case FLWebEncodeType.UTF8:
                    text = System.Text.Encoding.UTF8.GetString(buffer);
                    break;

                case FLWebEncodeType.DEFAULT:
                    text = System.Text.Encoding.Default.GetString(buffer);
                    break;
            }
        }

        /// <summary>
        /// Overloads without isUseFormData force it on, and those without key keep the stored key.
        /// Each returns as soon as the coroutine is started, before anything is sent.
        /// </summary>
        public void Process(string url, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseFormData, bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.SetValue(url, coroutineCom, endcodeType, isUseFormData, isUseProcessFunc, processFuncArgs, isRetry, isUseOneWebConnectting);
            StartRoutine();
        }

        public void Process(string url, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            SetValue(url, coroutineCom, endcodeType, true, isUseProcessFunc, processFuncArgs, isRetry, isUseOneWebConnectting);
            StartRoutine();
        }

        public void Process(string url, string key, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseFormData, bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.SetValue(url, key, coroutineCom, endcodeType, isUseFormData, isUseProcessFunc, processFuncArgs, isRetry, isUseOneWebConnectting);
            StartRoutine();
        }

        public void Process(string url, string key, MonoBehaviour coroutineCom, FLWebEncodeType endcodeType,
            bool isUseProcessFunc, object processFuncArgs, bool isRetry = true, bool isUseOneWebConnectting = false)
        {
            this.SetValue(url, key, coroutineCom, endcodeType, true, isUseProcessFunc, processFuncArgs, isRetry, isUseOneWebConnectting);
            StartRoutine();
        }

        private void StartRoutine()
        {
            coroutineCom.StartCoroutine(Routine());
        }
    }


    /// <summary>
    /// Picks the _sid and _msgtype fields out of a reply; property names match the JSON keys.
    /// </summary>
    public class IFunJsonHelper
    {
        public string _sid {get; set;}
        public string _msgtype {get; set;}
    }
}
