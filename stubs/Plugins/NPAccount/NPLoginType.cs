// Stand-in for the platform account SDK (WELVIVIK.NPLoginType): the kinds of sign-in the game asks for.
namespace WELVIVIK
{
	public enum NPLoginType
	{
		NPLoginTypeGuest
	}
}
