using System;

[Serializable]
public class NGCDataMap
{
	public int invenSpaceCount;
}
