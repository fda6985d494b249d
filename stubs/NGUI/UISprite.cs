// Stand-in for NGUI (UISprite): a widget showing one sprite of an atlas. It keeps the atlas,
// the sprite's name and the fill amount; MakePixelPerfect takes the size from the atlas entry.
using UnityEngine;

public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName;
	float mFillAmount = 1f;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// <summary>The atlas entry for the current sprite name, or null.</summary>
	public UISpriteData GetAtlasSprite()
	{
		if (mAtlas == null) return null;
		return mAtlas.GetSprite(mSpriteName);
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sd = GetAtlasSprite();
		if (sd == null) return;
		width = sd.width;
		height = sd.height;
	}
}
