// Stand-in for NGUI (UITexture): a widget showing a whole texture; it keeps the texture only.
using UnityEngine;

public class UITexture : UIWidget
{
	Texture mTexture;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}
}
