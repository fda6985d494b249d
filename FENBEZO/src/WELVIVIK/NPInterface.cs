/*
 * Callback interfaces that each extend INPListenerType. They cover general results, banner clicks,
 * failures and dismissals, closing, received notifications as a JSONNode, GCM error codes and
 * plate action results. Most failures arrive as an NPResult, but GCM reports a plain int error
 * code.
 */
using SimpleJSON;

namespace WELVIVIK
{
	public interface INPListener : INPListenerType
	{
		/// <summary>
		/// 콜백 리턴.
		/// </summary>
		/// <param name="npResult">콜백정보.</param>
		void OnResult(NPResult npResult);
	}

	public interface INPBannerListener : INPListenerType
	{
		void OnBannerClick(string landInfo);
		void OnBannerFailed(NPResult npResult);
		void OnBannerDismiss();
	}

	public interface INPOnCloseListener : INPListenerType
	{
		void OnClose(NPCloseResult npResult);
	}

	public interface INPRecvNotificationListener : INPListenerType
	{
		void OnRecvNotification(JSONNode recvNotification);
	}

	public interface INPGCMListener : INPListenerType
	{
		void OnGCMResult(int errorCode);
	}

	public interface INPPlateListener : INPListenerType
	{
		void OnActionPerformedResult(NPResult npResult);
	}
}
