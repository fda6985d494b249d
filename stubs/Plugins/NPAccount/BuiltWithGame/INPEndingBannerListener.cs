// Stand-in for the platform account SDK (WELVIVIK.INPEndingBannerListener): takes the answers of the banner
// that the SDK shows when the player leaves the game. Built with the game, beside the SDK types it ships.
namespace WELVIVIK
{
	public interface INPEndingBannerListener : INPListenerType
	{
		void OnEndingBannerClick(string landInfo);
		void OnEndingBannerFailed(NPResult npResult);
		void OnEndingBannerDismiss();
		void OnEndingBannerExit();
	}
}
