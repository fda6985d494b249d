// Stand-in for NGUI (UIAtlas): an atlas keeps the list of its sprites and finds them by name;
// there is no texture behind it.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; ++i)
		{
			UISpriteData sd = spriteList[i];
			if (sd != null && sd.name == name) return sd;
		}
		return null;
	}
}
