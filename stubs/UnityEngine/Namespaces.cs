// Stand-in for the Unity engine: the sub-namespaces that scripts name in `using` lines only
// (UnityEngine.UI, UnityEngine.Events, UnityEngine.SocialPlatforms); no type of them is used.
namespace UnityEngine.UI
{
	internal static class NamespaceMarker { }
}

namespace UnityEngine.Events
{
	internal static class NamespaceMarker { }
}

namespace UnityEngine.SocialPlatforms
{
	internal static class NamespaceMarker { }
}
