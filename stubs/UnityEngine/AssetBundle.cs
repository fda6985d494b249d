// Stand-in for the Unity engine (UnityEngine.AssetBundle, AssetBundleRequest): there is no bundle format
// here; loading from data or a file fails as Unity reports data that is not a bundle of its build
// (an error logged, null returned), so the callers' own failure paths run.
using System;
using System.IO;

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

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return FromBytes(binary, "Memory"); }

		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest request = new AssetBundleCreateRequest();
			request.Finish();
			FromBytes(binary, "Memory");
			return request;
		}

		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path))
			{
				Debug.LogError("Unable to open archive file: " + path);
				return null;
			}
			return FromBytes(File.ReadAllBytes(path), path);
		}

		public static AssetBundle LoadFromFile(string path) { return CreateFromFile(path); }

		public Object mainAsset { get { return null; } }

		public bool Contains(string name) { return false; }
		public Object Load(string name) { return null; }
		public Object Load(string name, Type type) { return null; }
		public Object LoadAsset(string name) { return null; }
		public Object LoadAsset(string name, Type type) { return null; }
		public T LoadAsset<T>(string name) where T : Object { return null; }

		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest();
			request.Finish();
			return request;
		}

		public AssetBundleRequest LoadAssetAsync(string name, Type type) { return LoadAsync(name, type); }

		public Object[] LoadAll() { return new Object[0]; }
		public Object[] LoadAll(Type type) { return new Object[0]; }

		public void Unload(bool unloadAllLoadedObjects) { m_Destroyed = true; }
	}

	public sealed class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get { return null; } }
	}

	public sealed class AssetBundleCreateRequest : AsyncOperation
	{
		public AssetBundle assetBundle { get { return null; } }
	}
}
