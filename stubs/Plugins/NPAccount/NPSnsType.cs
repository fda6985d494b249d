// Stand-in for the platform account SDK (WELVIVIK.NPSnsType): the social networks an account can be
// connected to.
namespace WELVIVIK
{
	public enum NPSnsType
	{
		NPSnsTypeGooglePlus
	}
}
