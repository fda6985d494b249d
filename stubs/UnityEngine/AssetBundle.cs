// Stand-in for the Unity engine (UnityEngine.AssetBundle): there is no bundle format here; the data a WWW
// fetched fails to load as Unity reports data that is not a bundle of its build (an error logged, null
// returned), so the callers' own failure paths run.
using System;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		AssetBundle() { }

		internal static AssetBundle FromBytes(byte[] data, string source)
		{
			Debug.LogError("The AssetBundle '" + source + "' can't be loaded because it was not built with the right version or build target.");
			return null;
		}

		public Object mainAsset { get { return null; } }

		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}
}
