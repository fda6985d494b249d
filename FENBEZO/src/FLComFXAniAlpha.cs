/*
 * Fades the alpha of the _Color property on every material under this object through a list of
 * keyframes. Each time the object is enabled it restarts from the first keyframe. OnEnable snaps
 * alpha to keyframe 0, and Update then interpolates one segment at a time until the last keyframe
 * is reached.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FLFXAniAlphaInfo
{
	public float alpha = 0f;
	public float time = 0f;
}

// 에니메이션 알파
[AddComponentMenu("SolriRel/FX/AniAlpha")]
public class FLComFXAniAlpha : MonoBehaviour
{
	public int curIndex = 0;
	public List<FLFXAniAlphaInfo> alphaList = new List<FLFXAniAlphaInfo>();
	private List<Material> materialList = new List<Material>();
	private bool updateAlpha = true;
	private float progress = 0.0f;
	private float startTime = 0.0f;

	void Awake()
	{
		Renderer[] attachedRenderer = transform.GetComponentsInChildren<Renderer>();
		foreach (Renderer renderer in attachedRenderer)
		{
			// Materials are gathered once here, so renderers added to children later are not
			// faded.
			materialList.AddRange(renderer.materials);
		}
	}

	void OnEnable()
	{
		curIndex = 1;
		startTime = Time.time;
		updateAlpha = true;

		if (alphaList.Count < 1)
		{
			return;
		}

		foreach (Material material in materialList)
		{
			if (material.HasProperty("_Color") == true)
			{
				Color tempColor = material.GetColor("_Color");
				tempColor.a = alphaList[curIndex - 1].alpha;
				material.SetColor("_Color", tempColor);
			}
		}
	}

	void Update()
	{
		if (updateAlpha == false)
		{
			return;
		}

		if (alphaList.Count < 2)
		{
			return;
		}

		// A segment lasts as long as the gap between its two keyframe times; e.g. times 0 and 2
		// give progress 0.5 one second after the segment began, and Mathf.Lerp clamps progress
		// above 1 to the end alpha.
		progress = (Time.time - startTime) / (alphaList[curIndex].time - alphaList[curIndex - 1].time);
		
		float alpha = Mathf.Lerp(alphaList[curIndex - 1].alpha, alphaList[curIndex].alpha, progress);
		
		foreach (Material material in materialList)
		{
			if (material.HasProperty("_Color"))
			{
				Color tempColor = material.GetColor("_Color");
				tempColor.a = alpha;
				material.SetColor("_Color", tempColor);
			}
		}

		if (progress >= 1.0f)
		{
			if (curIndex < alphaList.Count - 1)
			{
				curIndex++;
				startTime = Time.time;
			}
			else
			{
				updateAlpha = false;
			}
		}
	}
}
