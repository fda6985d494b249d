using System;

[Serializable]
public class NGCDBOption
{
	public int OptionID;
	public int NAME_TEXT_ID;
}
