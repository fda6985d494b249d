// Stand-in for the Tapjoy Unity SDK (TapjoyUnity.TJActionRequest): a purchase or reward that a placement's
// content asks the game for. Placements have no content here, so none is ever made.
namespace TapjoyUnity
{
	public class TJActionRequest
	{
		private TJActionRequest()
		{
		}

		public string requestID { get; private set; }
		public string token { get; private set; }

		public void Completed()
		{
			Tapjoy.Log("TJActionRequest.Completed", requestID);
		}
	}
}
