// Stand-in for the platform account SDK (WELVIVIK.NPAccount): the sign-in service, not rebuilt. It signs the
// player in as a guest of this machine and answers each request through the listener it was given, on a
// later frame as the SDK does, so that the game's own login to its web API goes on. It has no banners
// (asked for the ending banner, it answers as a player who leaves the game), notices, FAQ, SNS or Google
// Play games services, and no device to show a notification on.
// Built with the game, beside the SDK types it ships (src/WELVIVIK: NPResult, NPRequestTypeTag, ...).
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;
using SimpleJSON;
using UnityEngine;

namespace WELVIVIK
{
	public class NPAccount
	{
		// The guest account of this machine, kept between runs.
		private const string GuestNpsnKey = "NPAccount.GuestNpsn";
		private const string SignedInKey = "NPAccount.SignedIn";
		// The member type the SDK gives a guest, and the one it gives when no one is signed in.
		private const string GuestMemType = "9999";
		private const string NoMemberMemType = "-1";

		private static NPAccount instance;
		// The SDK's answers reach the game on a later frame.
		private static readonly SdkAnswers answers = new SdkAnswers("NPAccount");

		private string npToken;
		private NPCountry country = NPCountry.ETC;
		private NPLocale locale = LocaleOfThisMachine();

		private NPAccount()
		{
		}

		public static NPAccount Instance
		{
			get
			{
				if (instance == null)
					instance = new NPAccount();
				return instance;
			}
		}

		// No push service reaches this machine, so no notification ever arrives.
		public void pushInit(INPRecvNotificationListener listener, string senderId)
		{
			Log("pushInit(" + senderId + ")");
		}

		public void Login(NPLoginType loginType, INPListener listener)
		{
			SignInAsGuest();
			Answer(listener, NPRequestTypeTag.NPRequestTypeLoginWithGuest, NPErrorCode.Success, new JObject());
		}

		// The sign-in screen offers no account service here but the guest one.
		public void Login(INPListener listener)
		{
			Login(NPLoginType.NPLoginTypeGuest, listener);
		}

		public void Logout(INPListener listener)
		{
			PlayerPrefs.SetInt(SignedInKey, 0);
			PlayerPrefs.Save();
			npToken = null;
			Answer(listener, NPRequestTypeTag.NPRequestTypeLogout, NPErrorCode.Success, new JObject());
		}

		public bool isAuthCrashError(int errorCode)
		{
			return errorCode == (int)NPErrorCode.CODE_NEED_AUTH;
		}

		// The signed-in guest, or member type -1 when no one is signed in. Never under maintenance.
		public void GetUserInfo(INPListener listener)
		{
			bool signedIn = PlayerPrefs.GetInt(SignedInKey, 0) == 1 && PlayerPrefs.HasKey(GuestNpsnKey);
			if (signedIn && npToken == null)
				npToken = NewToken();
			string npsn = signedIn ? PlayerPrefs.GetString(GuestNpsnKey) : string.Empty;
			JObject result = new JObject
			{
				{ "npToken", signedIn ? npToken : string.Empty },
				{ "welvivikCode", npsn },
				{ "npsnUserInfo", new JObject { { "npsn", npsn }, { "memType", signedIn ? GuestMemType : NoMemberMemType } } },
			};
			Answer(listener, NPRequestTypeTag.NPRequestTypeGetUserInfo, NPErrorCode.Success, result);
		}

		// The country of this machine's region, as a two-letter code; empty when the machine names none.
		public void GetCountryFromServer(INPListener listener)
		{
			string code = string.Empty;
			try
			{
				string region = RegionInfo.CurrentRegion.TwoLetterISORegionName;
				if (region.Length == 2 && region != "IV")
					code = region;
			}
			catch (ArgumentException)
			{
			}
			Answer(listener, NPRequestTypeTag.NPRequestTypeGetCountry, NPErrorCode.Success, new JObject { { "country", code } });
		}

		public NPCountry getCountry()
		{
			return country;
		}

		public void setCountry(NPCountry country)
		{
			this.country = country;
		}

		public NPLocale getLocale()
		{
			return locale;
		}

		public void setLocale(NPLocale locale)
		{
			this.locale = locale;
		}

		public void ShowBanner(string group, INPBannerListener listener)
		{
			NPResult result = Result(NPRequestTypeTag.NPRequestTypeGetBannerList, NPErrorCode.CODE_NOT_REGISTERED_BANNER, new JObject());
			answers.Post(() => listener.OnBannerFailed(result));
		}

		// No ending banner is shown: the player who asked for it leaves, as by the banner's exit button.
		public void ShowEndingBanner(INPEndingBannerListener listener)
		{
			answers.Post(() => listener.OnEndingBannerExit());
		}

		// There is no notice to read, so the notice screen closes at once.
		public void ShowNotice(INPOnCloseListener listener)
		{
			NPCloseResult result = new NPCloseResult();
			result.requestTag = NPRequestTypeTag.NPRequestTypeGetBannerList;
			result.errorCode = (int)NPErrorCode.Success;
			result.resultJson = Json(NPErrorCode.Success, new JObject());
			answers.Post(() => listener.OnClose(result));
		}

		public void ShowFAQ()
		{
			Log("ShowFAQ: no FAQ screen here");
		}

		// The plate's buttons are never pressed, since no plate is shown.
		public void ShowPlate(int group, NPCSInfo csInfo, INPPlateListener listener)
		{
			Log("ShowPlate(" + group + "): no plate here");
		}

		// No social network is connected to the guest.
		public void getSnsConnectionStatus(INPListener listener)
		{
			Answer(listener, NPRequestTypeTag.NPRequestTypeGetSnsConnectionStatus, NPErrorCode.Success, new JObject { { "list", new JArray() } });
		}

		public void snsConnect(NPSnsType snsType, INPListener listener)
		{
			Answer(listener, NPRequestTypeTag.NPRequestTypeSNSConnectWithGPlus, NPErrorCode.CODE_GOOGLE_PLAY_SERVICE_UNAVAILABLE, new JObject());
		}

		// Nothing is connected, so there is nothing to disconnect.
		public void snsDisconnect(NPSnsType snsType, INPListener listener)
		{
			Answer(listener, NPRequestTypeTag.NPRequestTypeSNSDisconnectWithGPlus, NPErrorCode.Success, new JObject());
		}

		public void showAchievement(INPListener listener)
		{
			Answer(listener, NPRequestTypeTag.NPRequestTypeGameServiceScreen, NPErrorCode.CODE_GOOGLE_PLAY_SERVICE_UNAVAILABLE, new JObject());
		}

		public void loadAchievementData(bool forceReload, INPListener listener)
		{
			Answer(listener, NPRequestTypeTag.LoadAchievementData, NPErrorCode.CODE_GOOGLE_PLAY_SERVICE_UNAVAILABLE, new JObject());
		}

		public void setStepsAchievement(string id, int steps)
		{
			Log("setStepsAchievement(" + id + ", " + steps + "): no games service here");
		}

		public void unlockAchievement(string id)
		{
			Log("unlockAchievement(" + id + "): no games service here");
		}

		public void incrementAchievement(string id, int increment)
		{
			Log("incrementAchievement(" + id + ", " + increment + "): no games service here");
		}

		// No device shows a local notification here: it only goes to the log.
		public void dispatchLocalPush(NPNotificationData notificationData)
		{
			NPNotificationTime t = notificationData.time;
			Log(string.Format("dispatchLocalPush({0}, \"{1}\", {2}-{3}-{4} {5}:{6}:{7})", notificationData.notificationID,
				notificationData.message, t.year, t.month, t.day, t.hour, t.minute, t.sec));
		}

		public void cancelLocalPush(int notificationID)
		{
			Log("cancelLocalPush(" + notificationID + ")");
		}

		public void cancelAllLocalPush()
		{
			Log("cancelAllLocalPush()");
		}

		private void SignInAsGuest()
		{
			// The first guest sign-in on this machine makes its guest account.
			if (!PlayerPrefs.HasKey(GuestNpsnKey))
			{
				byte[] bytes = Guid.NewGuid().ToByteArray();
				long npsn = BitConverter.ToInt64(bytes, 0) & long.MaxValue;
				PlayerPrefs.SetString(GuestNpsnKey, npsn.ToString(CultureInfo.InvariantCulture));
			}
			PlayerPrefs.SetInt(SignedInKey, 1);
			PlayerPrefs.Save();
			npToken = NewToken();
		}

		private static string NewToken()
		{
			return Guid.NewGuid().ToString("N");
		}

		private static NPLocale LocaleOfThisMachine()
		{
			string name = CultureInfo.CurrentUICulture.Name.Replace('-', '_').ToUpperInvariant();
			foreach (NPLocale each in Enum.GetValues(typeof(NPLocale)))
				if (each.ToString() == name)
					return each;
			return NPLocale.EN_US;
		}

		private static JSONNode Json(NPErrorCode errorCode, JObject result)
		{
			JObject root = new JObject { { "errorCode", (int)errorCode }, { "result", result } };
			return JSONNode.Parse(root.ToString());
		}

		private static NPResult Result(NPRequestTypeTag tag, NPErrorCode errorCode, JObject result)
		{
			NPResult npResult = new NPResult();
			npResult.requestTag = tag;
			npResult.errorCode = (int)errorCode;
			npResult.resultJson = Json(errorCode, result);
			return npResult;
		}

		private static void Answer(INPListener listener, NPRequestTypeTag tag, NPErrorCode errorCode, JObject result)
		{
			NPResult npResult = Result(tag, errorCode, result);
			answers.Post(() => listener.OnResult(npResult));
		}

		private static void Log(string message)
		{
			UnityEngine.Debug.Log("NPAccount." + message);
		}
	}
}
