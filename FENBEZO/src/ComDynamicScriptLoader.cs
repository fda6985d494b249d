using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// 인스펙터에서 받은 스크립트 에셋(ComNGCApp.scriptAssets)을 어셈블리로 올린다.
/// 각 TextAsset 은 컴파일된 어셈블리(.bytes)이다. 목록이 비어 있으면 아무것도 하지 않는다.
/// 어셈블리가 아닌 에셋은 건너뛰고 에러 로그를 남긴다.
/// </summary>
public class ComDynamicScriptLoader
{
	private List<Assembly> m_AssemblyList = new List<Assembly>();

	public bool MakeAssembly(TextAsset[] scriptAssets)
	{
		if (scriptAssets == null || scriptAssets.Length == 0)
		{
			return false;
		}

		bool isLoaded = false;

		foreach (TextAsset asset in scriptAssets)
		{
			if (asset == null)
			{
				continue;
			}

			try
			{
				m_AssemblyList.Add(Assembly.Load(asset.bytes));
				isLoaded = true;
			}
			catch (BadImageFormatException)
			{
				Debug.LogError("ComDynamicScriptLoader.MakeAssembly : not an assembly (" + asset.name + ")");
			}
		}

		return isLoaded;
	}
}
