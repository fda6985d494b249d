using System;

[Serializable]
public class NGCDataLoadImgInfo
{
	public string imgName;
	public int cardNameTextID;
	public int cardAttributeTextID;
	public int cardContentTextID;
}
