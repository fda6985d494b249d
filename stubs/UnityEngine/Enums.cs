// Stand-in for the Unity engine: enums the scripts pass to engine calls.
namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}

	public enum Space
	{
		World = 0,
		Self = 1,
	}
}
