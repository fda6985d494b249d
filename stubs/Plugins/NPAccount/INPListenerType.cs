// Stand-in for the platform account SDK (WELVIVIK.INPListenerType): the mark that every listener interface
// of the SDK carries, so that one object can take the SDK's answers.
namespace WELVIVIK
{
	public interface INPListenerType
	{
	}
}
