using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataLoadImage
{
	public List<NGCDataLoadImgInfo> loadImageNames = new List<NGCDataLoadImgInfo>();
	public List<int> tipText = new List<int>();
}
