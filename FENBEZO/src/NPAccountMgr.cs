/*
 * Wraps the WELVIVIK account SDK in a singleton that runs the sign-in chain and handles every SDK reply
 * in OnResult. A successful login triggers GetUserInfo. Its parsed token, member id and member
 * type lead to GetCountryFromServer. The country result then ends in ServerLogin to the game
 * server or, for an interlock login, a return to the login scene. The user-info request also
 * serves as a maintenance probe when GetMaintenance has set its flag first. Callbacks passed in
 * for banners, achievements, logout and maintenance are stored in fields and fired when the
 * matching SDK result arrives.
 */
using UnityEngine;
using SimpleJSON;
using WELVIVIK;

/// <summary>
/// Implements every listener interface itself, so each SDK request passes this instance and all
/// replies land in this one object.
/// </summary>
public class NPAccountMgr : INPListenerType, INPListener, INPRecvNotificationListener, INPGCMListener, INPBannerListener, INPEndingBannerListener, INPOnCloseListener, INPPlateListener
{
	// Singleton
	private static volatile NPAccountMgr instance = null;
	private string msg;

	private string SENDER_ID = "YOUR_GCM_SENDER_ID";

	public delegate void StartProgressFunc (bool isOn);
	public delegate void EndProgressFunc ();
	public delegate void DelegateFunc();
	public delegate void DelegateMaintenanceFunc (bool isMaintenance);

	/// <summary>
	/// Set by InterlockLogin and cleared by SuccessLogin; while set, a successful country lookup
	/// returns to the login scene instead of logging in to the game server.
	/// </summary>
	private bool _isInterlockLogin = false;
	/// <summary>
	/// Set on the first ShowBanner call and never cleared in this class, so later calls without
	/// isAlways return false.
	/// </summary>
	private bool _isBannerShow = false;
	/// <summary>
	/// Guards Process against starting a second user-info chain; cleared by a failed login result,
	/// SuccessLogin or UnlockProcess.
	/// </summary>
	private bool _isProcess = false;
	/// <summary>
	/// Tracks the Google Plus connection from status, connect and disconnect results; Logout reads
	/// it to decide whether to disconnect first.
	/// </summary>
	private bool _isSnsConnect = false;
	/// <summary>
	/// Marks the next user-info result as the answer to GetMaintenance rather than a step in the
	/// login chain; cleared when that result arrives.
	/// </summary>
	private bool _isCheckMaintenance = false;

	private DelegateFunc _bannerFunc = null;
	private DelegateFunc _achievementFunc = null;
	private DelegateFunc _logoutFunc = null;
	private DelegateMaintenanceFunc _maintenanceFunc = null;

	/// <summary>
	/// Called with true before each request that shows progress; _endProgressFunc runs at the end
	/// of every OnResult, whatever the request was.
	/// </summary>
	public StartProgressFunc _startProgressFunc = null;
	public EndProgressFunc _endProgressFunc = null;

	private NPAccount account;
	/// <summary>
	/// Login kind. The NX, Facebook, Google Plus and guest login results set it to 1, 101, 103 and
	/// 9999. Logout and a Google Plus sign-out from the game service screen set it to -1. The
	/// user-info result overwrites it from memType.
	/// </summary>
	public int _loginType = 9999;
	/// <summary>
	/// Token, member id, member type and WELVIVIK code come from the user-info result, and the country
	/// from the country result; ServerLogin() sends them on.
	/// </summary>
	public string _npToken = string.Empty;
	public string _npsn = string.Empty;
	public string _memType = string.Empty;
	public string _welvivikCode = string.Empty;
	public string _country = string.Empty;
	/// <summary>
	/// A double quote; SimpleJSON's ToString wraps string values in quotes, so every parsed field
	/// is stripped of it.
	/// </summary>
	private string quote = "\"";
	
	private NPAccountMgr()
	{
	}
	public static NPAccountMgr Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new NPAccountMgr();
			}
			
			return instance;
		}
	}
	public bool IsInitialized
	{
		get
		{
			return account != null ? true : false;
		}
	}
	/// <summary>
	/// Must run before any other call that uses the SDK, since account stays null until here; push
	/// is registered here and again after every successful login.
	/// </summary>
	public void Initialize()
	{
		account = NPAccount.Instance;
		account.pushInit((INPRecvNotificationListener)this, SENDER_ID);
	}
	public void LockProcess()
	{
		_isProcess = true;
	}
	public void UnlockProcess()
	{
		_isProcess = false;
	}
	/// <summary>
	/// Starts the chain at GetUserInfo only when no chain is marked running, and leaves _isProcess
	/// set until a login failure, SuccessLogin or UnlockProcess clears it.
	/// </summary>
	public void Process()
	{
		if (_isProcess == false)
		{
			_isProcess = true;
			GetUserInfo();
		}
	}
	public void GuestLogin()
	{
		if (_startProgressFunc != null)
		{
			_startProgressFunc(true);
		}
		account.Login(NPLoginType.NPLoginTypeGuest, (INPListener)this);
	}
	public void Login()
	{
		if (_startProgressFunc != null)
		{
			_startProgressFunc(true);
		}
		account.Login((INPListener)this);
	}
	/// <summary>
	/// Acts only when _loginType is 9999, the guest value. It opens the general login and marks the
	/// flow, so that once the country arrives OnResult returns to the login scene instead of
	/// calling ServerLogin.
	/// </summary>
	public void InterlockLogin()
	{
		if (_loginType == 9999)
		{
			if (_startProgressFunc != null)
			{
				_startProgressFunc(true);
			}
			_isProcess = true;
			_isInterlockLogin = true;
			account.Login((INPListener)this);
		}
	}
	public void GetUserInfo()
	{
		if (_startProgressFunc != null)
		{
			_startProgressFunc(true);
		}
		account.GetUserInfo(this);
	}
	/// <summary>
	/// The callback is stored and fired from OnResult only when logout succeeds or reports an auth
	/// crash; a plain failure never calls it.
	/// </summary>
	public void Logout(DelegateFunc logoutFunc)
	{
		if (_startProgressFunc != null)
		{
			_startProgressFunc(true);
		}
		_logoutFunc = logoutFunc;
		// Google Plus is disconnected first when connected, except when the login itself was
		// Google Plus (103).
		if (_isSnsConnect && _loginType != 103)
		{
			SnsDisconnect();
		}
		account.Logout(this);
	}
	/// <summary>
	/// Returns true when a banner request was sent; the stored callback runs when the banner fails
	/// or is dismissed.
	/// </summary>
	public bool ShowBanner(bool isAlways, string group, DelegateFunc bannerFunc)
	{
		if (isAlways == true || _isBannerShow == false)
		{
			_isBannerShow = true;
			_bannerFunc = bannerFunc;
			account.ShowBanner(group, this);
			return true;
		}
		
		return false;
	}
	public void ShowEndingBanner()
	{
		account.ShowEndingBanner(this);
	}
	public void ShowNotice()
	{
		account.ShowNotice((INPOnCloseListener)this);
	}
	public void ShowFAQ()
	{
		account.ShowFAQ();
	}
	public void GetCountryFromServer()
	{
		if (_startProgressFunc != null)
		{
			_startProgressFunc(true);
		}
		account.GetCountryFromServer(this);
	}
	/// <summary>
	/// The answer comes from the user-info result: the callback receives true when its errorCode is
	/// -9, and the login chain does not continue from that result.
	/// </summary>
	public void GetMaintenance(DelegateMaintenanceFunc maintenanceFunc)
	{
		_maintenanceFunc = maintenanceFunc;
		_isCheckMaintenance = true;
		GetUserInfo();
	}
	public void ShowPlate (int group)
	{
		NPCSInfo _npCsInfo = new WELVIVIK.NPCSInfo();
		account.ShowPlate(group, _npCsInfo, (INPPlateListener)this);
	}
	/// <summary>
	/// The callback fires only after a new Google Plus connect succeeds; if the status shows the
	/// player already connected, the achievement screen opens instead and the callback is not
	/// called.
	/// </summary>
	public void AchivementProcess(DelegateFunc achievementFunc)
	{
		_achievementFunc = achievementFunc;
		GetSnsConnectionStatus();
	}
	public void GetSnsConnectionStatus()
	{
		account.getSnsConnectionStatus(this);
	}
	public void SnsConnect()
	{
		// Skipped when logged out (-1), a guest (9999) or already signed in through Google Plus
		// (103).
		if (_loginType != -1 && _loginType != 9999 && _loginType != 103)
		{
			account.snsConnect(NPSnsType.NPSnsTypeGooglePlus, this);
		}
	}
	public void SnsDisconnect()
	{
		account.snsDisconnect(NPSnsType.NPSnsTypeGooglePlus, this);
	}
	public void ShowAchievement()
	{
		account.showAchievement(this);
	}
	public void SetStepsAchievement(string id, int steps)
	{
		account.setStepsAchievement(id, steps);
	}
	public void UnlockAchievement(string id)
	{
		account.unlockAchievement(id);
	}
	public void IncrementAchievement(string id, int increment)
	{
		account.incrementAchievement(id, increment);
	}
	public void LoadAchievementData()
	{
		account.loadAchievementData(true, this);
	}

	// local push
	public void DispatchLocalPush(int notiID, string msg, string meta, int year, int month, int day, int hour, int minute, int sec, int pushType)
	{
		// Builds the fire time from the separate fields and wraps it with the id, message, meta
		// and type; the same id later cancels it through CancelLocalPush.
		NPNotificationTime notificationTime = new NPNotificationTime(year, month, day, hour, minute, sec);
		NPNotificationData notiData = new NPNotificationData(notiID, msg, meta, notificationTime, pushType);
		account.dispatchLocalPush(notiData);
	}
	public void CancelLocalPush(int notiID)
	{
		account.cancelLocalPush(notiID);
	}
	public void CancelAllLocalPush()
	{
		account.cancelAllLocalPush();
	}
	
	// server
	public void ServerLogin(string welvivikToken, string userKey, string userKeyType, string geoIP)
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebLogin(welvivikToken, userKey, userKeyType, geoIP), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.LOGIN);
	}
	/// <summary>
	/// Reuses the values stored by the user-info and country results, so it only has data after
	/// that chain has run.
	/// </summary>
	public void ServerLogin()
	{
		ServerLogin(_npToken, _npsn, _memType, _country);
	}
	
	public bool IsGuest()
	{
		return (_loginType == 9999);
	}
	/// <summary>
	/// Ends the running chain so Process can start a new one and interlock mode stops.
	/// </summary>
	public void SuccessLogin()
	{
		_isProcess = false;
		_isInterlockLogin = false;
	}
	public bool IsInterlockLogin()
	{
		return _isInterlockLogin;
	}
	public NPCountry GetCountry()
	{
		return account.getCountry();
	}
	public void SetCountry(NPCountry country)
	{
		account.setCountry(country);
	}
	public NPLocale GetLocale()
	{
		return account.getLocale();
	}
	public void SetLocale(NPLocale locale)
	{
		account.setLocale(locale);
	}
	/// <summary>
	/// Nation types with no case leave the SDK locale unchanged.
	/// </summary>
	public void SetLocaleFromNationType(DefineSystem.NGC_LANGUAGE_NATION_TYPE nationType)
	{
		switch (nationType)
		{
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.KR :
			account.setLocale(NPLocale.KO_KR);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.ENG :
			account.setLocale(NPLocale.EN_US);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.FRA :
			account.setLocale(NPLocale.FR_FR);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.GER :
			account.setLocale(NPLocale.DE_DE);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.CHA1 :
			account.setLocale(NPLocale.ZH_CN);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.CHA2 :
			account.setLocale(NPLocale.ZH_TW);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.JAP :
			account.setLocale(NPLocale.JA_JP);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.POR :
			account.setLocale(NPLocale.PT_PT);
			break;
		case DefineSystem.NGC_LANGUAGE_NATION_TYPE.ESP :
			account.setLocale(NPLocale.ES_ES);
			break;
		}
	}
	/// <summary>
	/// When the lobby chat is connected, the exit request goes first and the scene change runs as
	/// its completion callback, so the chat session closes before leaving.
	/// </summary>
	private void LoadLoginScene()
	{
		if (ComNGCNetIFLobbyChatRoot.root != null && ComNGCNetIFLobbyChatRoot.root.isAccessing == true)
		{
			ComNGCNetIFLobbyChatRoot.root.Send_ExitReq(GoToLoginScene);
		}
		else
		{
			GoToLoginScene();
		}
	}
	private void GoToLoginScene()
	{
		ComNGCApp.root.GoToLoginScene();
	}
	
	// INPListenerType
	public void OnResult(NPResult npResult)
	{
		// errorCode is read once and shared by all branches below.
		int errorCode = npResult.resultJson["errorCode"].AsInt;
		string result = npResult.resultJson.ToString();
		switch (npResult.requestTag)
		{
		case NPRequestTypeTag.NPRequestTypeLoginWithNX :
		case NPRequestTypeTag.NPRequestTypeLoginWithGPlus :
		case NPRequestTypeTag.NPRequestTypeLoginWithFB :
		case NPRequestTypeTag.NPRequestTypeLoginWithGuest :
		case NPRequestTypeTag.NPRequestTypeLogin :
			if (errorCode == 0)
			{
				msg = "SUCCESS" + result;
				// Push is registered again after each successful login.
				account.pushInit((INPRecvNotificationListener)this, SENDER_ID);
				switch (npResult.requestTag)
				{
				case NPRequestTypeTag.NPRequestTypeLoginWithNX :
					_loginType = 1;
					break;
				case NPRequestTypeTag.NPRequestTypeLoginWithFB :
					_loginType = 101;
					break;
				case NPRequestTypeTag.NPRequestTypeLoginWithGPlus :
					_loginType = 103;
					break;
				case NPRequestTypeTag.NPRequestTypeLoginWithGuest :
					_loginType = 9999;
					break;
				}
				GetUserInfo();
			}
			else
			{
				msg = "FAILED" + result;
				// A failed login frees Process to start again.
				_isProcess = false;
			}
			break;
			
		case NPRequestTypeTag.NPRequestTypeLogout :
			if (errorCode == 0)
			{
				msg = "SUCCESS" + result;
				_loginType = -1;
				NGCStatisticsMgr.Instance.Send_Npsn_LogOut();
				if (_logoutFunc != null)
				{
					_logoutFunc();
				}
			}
			else if (account.isAuthCrashError(errorCode))
			{
				msg = "AUTH CRASH" + result;
				_loginType = -1;
				NGCStatisticsMgr.Instance.Send_Npsn_LogOut();
				if (_logoutFunc != null)
				{
					_logoutFunc();
				}
			}
			else
			{
				msg = "FAILED" + result;
			}
			break;
			
		case NPRequestTypeTag.NPRequestTypeGetUserInfo :
			_npToken = npResult.resultJson["result"]["npToken"].ToString();
			_welvivikCode = npResult.resultJson["result"]["welvivikCode"].ToString();
			_npsn = npResult.resultJson["result"]["npsnUserInfo"]["npsn"].ToString();
			_memType = npResult.resultJson["result"]["npsnUserInfo"]["memType"].ToString();
			_npToken = _npToken.Replace(quote, string.Empty);
			_welvivikCode = _welvivikCode.Replace(quote, string.Empty);
			_npsn = _npsn.Replace(quote, string.Empty);
			_memType = _memType.Replace(quote, string.Empty);
			// If memType is not a number, TryParse sets _loginType to 0.
			int.TryParse(_memType, out _loginType);
			if (_isCheckMaintenance == true)
			{
				_isCheckMaintenance = false;
				if (_maintenanceFunc != null)
				{
					_maintenanceFunc(errorCode == -9);
				}
			}
			else
			{
				// A member type of -1 starts a guest login, whose success leads back here through
				// GetUserInfo.
				if (_loginType == -1)
				{
					GuestLogin();
				}
				else
				{
					if (errorCode == 0)
					{
						msg = "SUCCESS" + result;
						GetCountryFromServer();
					}
					else if (account.isAuthCrashError(errorCode))
					{
						msg = "AUTH CRASH" + result;
					}
					else
					{
						msg = "FAILED" + result;
					}
				}
			}
			break;
			
		case NPRequestTypeTag.NPRequestTypeGetCountry :
			// A failed country lookup triggers nothing further, so the chain stops here.
			if (errorCode == 0)
			{
				msg = "SUCCESS" + result;
				_country = npResult.resultJson["result"]["country"].ToString();
				_country = _country.Replace(quote, string.Empty);
				if (IsInterlockLogin() == true)
				{
					LoadLoginScene();
				}
				else
				{
					ServerLogin(_npToken, _npsn, _memType, _country);
				}
			}
			break;
			
		case NPRequestTypeTag.NPRequestTypeGameServiceScreen :
			msg = result;
			// For a Google Plus login, error 10001 from the game service screen is handled like a
			// logout: state reset, statistics sent, login scene loaded.
			if (errorCode == 10001 && _loginType == 103)
			{
				_loginType = -1;
				NGCStatisticsMgr.Instance.Send_Npsn_LogOut();
				LoadLoginScene();
			}
			break;
			
		case NPRequestTypeTag.SetStepsAchievementImmediate :
			msg = result;
			break;
			
		case NPRequestTypeTag.IncrementAchievementImmediate :
			msg = result;
			break;
			
		case NPRequestTypeTag.UnlockAchievementImmediate :
			msg = result;
			break;
			
		case NPRequestTypeTag.LoadAchievementData :
			msg = result;
			break;
			
		case NPRequestTypeTag.NPRequestTypeGetSnsConnectionStatus :
			msg = result;
			if (errorCode == 0)
			{
				JSONNode status = npResult.resultJson["result"]["list"];
				// Only the entry named googleplus is used; if it is missing, _isSnsConnect keeps
				// its earlier value.
				for (int i = 0; i < status.Count; i++)
				{
					JSONNode temp = status[i];
					if ((string)temp["name"] == "googleplus")
					{
						_isSnsConnect = (temp["isConnect"].AsInt == 1) ? true : false;
					}
				}
				if (_isSnsConnect == false)
				{
					SnsConnect();
				}
				else
				{
					ShowAchievement();
				}
			}
			break;
			
		case NPRequestTypeTag.NPRequestTypeSNSConnectWithGPlus :
			msg = result;
			if (errorCode == 0)
			{
				_isSnsConnect = true;
				BringAchievementList();
			}
			else
			{
				
			}
			break;
			
		case NPRequestTypeTag.NPRequestTypeSNSDisconnectWithGPlus :
			msg = result;
			if (errorCode == 0)
			{
				_isSnsConnect = false;
			}
			else
			{
				
			}
			break;
			
		default :
			msg = result;
			break;
		}
		if (_endProgressFunc != null)
		{
			_endProgressFunc();
		}
	}
	
	// INPRecvNotificationListener
	public void OnRecvNotification(JSONNode recvNotification)
	{
		// Quotes are stripped from meta; an empty meta sends nothing to the server.
		string meta = recvNotification["meta"].ToString();
		meta = meta.Replace(quote, string.Empty);
		if (string.IsNullOrEmpty(meta) == false)
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebGetPushMessageWhilePlaying(meta), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHECK_EVENT);
		}
	}
	// INPBannerListener
	public void OnBannerClick(string landInfo)
	{
	}
	public void OnBannerFailed(NPResult npResult)
	{
		CloseBanner();
	}
	public void OnBannerDismiss()
	{
		CloseBanner();
	}
	// INPEndingBannerListener
	public void OnEndingBannerClick(string landInfo)
	{
	}
	public void OnEndingBannerFailed(NPResult npResult)
	{
	}
	public void OnEndingBannerDismiss()
	{
	}
	public void OnEndingBannerExit()
	{
		// Leaving the app from the ending banner terminates the game.
		ComNGCApp.root.Terminate();	
	}
	//INPOnCloseListener
	public void OnClose(NPCloseResult closeResult)
	{
	}
	
	// INPPlateListener
	public void OnActionPerformedResult(NPResult npResult)
	{
	}
	
	public void OnGCMResult(int errorCode)
	{
	}
	
	/// <summary>
	/// Shared by banner failure and dismiss, so the ShowBanner callback runs in either case.
	/// </summary>
	private void CloseBanner()
	{
		if (_bannerFunc != null)
		{
			_bannerFunc();
		}
	}
	
	private void BringAchievementList()
	{
		if (_achievementFunc != null)
		{
			_achievementFunc();
		}
	}
	
	public void TurnOnPush ()
	{
		// Calls a method on the current Android activity through UnityPlayer and does nothing on
		// other platforms; the using blocks release the Java references.
		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject pluginObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					pluginObject.Call ("CallTurnOnPush");
				}
			}
		}
	}

	public void TurnOffPush ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject pluginObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					pluginObject.Call ("CallTurnOffPush");
				}
			}
		}
	}
	
	public string GetBundleData ()
	{
		// Stays empty on platforms other than Android, where the activity is never asked.
		string ret = string.Empty;

		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject pluginObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					ret = pluginObject.Call<string> ("CallGetBundleData");
				}
			}
		}
		return ret;
	}

	public void ClearBundleData ()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject pluginObject = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					pluginObject.Call ("CallClearBundleData");
				}
			}
		}
	}
}
