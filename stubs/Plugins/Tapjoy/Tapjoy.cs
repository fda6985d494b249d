// Stand-in for the Tapjoy Unity SDK (TapjoyUnity.Tapjoy): the ad and analytics service. No Tapjoy service is
// reached from this machine: what the game reports goes to the log, and the service never connects.
using System;
using System.Globalization;

namespace TapjoyUnity
{
	public class Tapjoy
	{
		public static event Action<int> OnViewDidClose;
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;

		public static void TrackEvent(string category, string name, long value)
		{
			Log("TrackEvent", category, name, value);
		}

		public static void TrackEvent(string category, string name, string parameter1, string parameter2, long value)
		{
			Log("TrackEvent", category, name, parameter1, parameter2, value);
		}

		public static void TrackEvent(string category, string name, string parameter1, string parameter2,
			string value1Name, long value1, string value2Name, long value2, string value3Name, long value3)
		{
			Log("TrackEvent", category, name, parameter1, parameter2, value1Name, value1, value2Name, value2, value3Name, value3);
		}

		public static void TrackPurchase(string productId, string currencyCode, double productPrice, string campaignId)
		{
			Log("TrackPurchase", productId, currencyCode, productPrice, campaignId);
		}

		public static void SetUserCohortVariable(int variableIndex, string value)
		{
			Log("SetUserCohortVariable", variableIndex, value);
		}

		public static void SetUserFriendCount(int friendCount)
		{
			Log("SetUserFriendCount", friendCount);
		}

		public static void SetUserID(string userId)
		{
			Log("SetUserID", userId);
		}

		public static void SetUserLevel(int userLevel)
		{
			Log("SetUserLevel", userLevel);
		}

		internal static void Log(string call, params object[] args)
		{
			string[] texts = new string[args.Length];
			for (int i = 0; i < args.Length; i++)
				texts[i] = args[i] == null ? "null" : Convert.ToString(args[i], CultureInfo.InvariantCulture);
			UnityEngine.Debug.Log("Tapjoy." + call + "(" + string.Join(", ", texts) + ")");
		}
	}
}
