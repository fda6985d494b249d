// Stand-in for the MAT (Tune MobileAppTracking) Unity SDK (MATSDK.MATBinding): the analytics service. No MAT
// service is reached from this machine: each call and measured event goes to the log.

namespace MATSDK
{
	public class MATBinding
	{
		public static void Init(string advertiserId, string conversionKey)
		{
			Log("Init(" + advertiserId + ", " + conversionKey + ")");
		}

		public static void SetPackageName(string packageName)
		{
			Log("SetPackageName(" + packageName + ")");
		}

		public static void SetFacebookEventLogging(bool enable, bool limit)
		{
			Log("SetFacebookEventLogging(" + enable + ", " + limit + ")");
		}

		// No deferred deep link is waiting for this machine.
		public static void CheckForDeferredDeeplinkWithTimeout(double timeoutMillis)
		{
			Log("CheckForDeferredDeeplinkWithTimeout(" + timeoutMillis + ")");
		}

		public static void AutomateIapEventMeasurement(bool automate)
		{
			Log("AutomateIapEventMeasurement(" + automate + ")");
		}

		public static void SetUserId(string userId)
		{
			Log("SetUserId(" + userId + ")");
		}

		public static void MeasureEvent(MATEvent matEvent)
		{
			Log("MeasureEvent(" + matEvent + ")");
		}

		private static void Log(string call)
		{
			UnityEngine.Debug.Log("MAT." + call);
		}
	}
}
