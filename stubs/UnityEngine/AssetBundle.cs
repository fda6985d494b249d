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

		public bool Contains(string name) { return false; }
		public Object Load(string name) { return null; }
		public Object Load(string name, Type type) { return null; }
		public Object LoadAsset(string name) { return null; }
		public Object LoadAsset(string name, Type type) { return null; }
		public T LoadAsset<T>(string name) where T : Object { return null; }

		public Object[] LoadAll() { return new Object[0]; }
		public Object[] LoadAll(Type type) { return new Object[0]; }

		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}
}
