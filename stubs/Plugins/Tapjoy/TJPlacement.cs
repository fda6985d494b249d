// Stand-in for the Tapjoy Unity SDK (TapjoyUnity.TJPlacement): a named ad placement. Placements have no
// content here: a content request succeeds on a later frame, as the SDK's answers do, with nothing to show.
using System;

namespace TapjoyUnity
{
	public class TJPlacement
	{
		public static event Action<TJPlacement> OnRequestSuccess;
		public static event Action<TJPlacement, string> OnRequestFailure;
		public static event Action<TJPlacement> OnContentReady;
		public static event Action<TJPlacement> OnContentShow;
		public static event Action<TJPlacement> OnContentDismiss;
		public static event Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;

		private static readonly SdkAnswers answers = new SdkAnswers("TapjoyUnity");

		private readonly string placementName;

		private TJPlacement(string placementName)
		{
			this.placementName = placementName;
		}

		public static TJPlacement CreatePlacement(string placementName)
		{
			return new TJPlacement(placementName);
		}

		public string GetName()
		{
			return placementName;
		}

		public void RequestContent()
		{
			Tapjoy.Log("RequestContent", placementName);
			answers.Post(() =>
			{
				if (OnRequestSuccess != null)
					OnRequestSuccess(this);
			});
		}

		public bool IsContentAvailable()
		{
			return false;
		}

		public bool IsContentReady()
		{
			return false;
		}

		// With no content there is nothing to show, so no show or dismiss follows.
		public void ShowContent()
		{
			Tapjoy.Log("ShowContent", placementName, "no content");
		}
	}
}
