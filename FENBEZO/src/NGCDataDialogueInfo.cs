using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataDialogueInfo
{
	public float appearTime;
	public float disappearTime;
	public int maxLineCount;
	public List<DefineNGCGamePlay.CHARACTER_CLASS> openClassList = new List<DefineNGCGamePlay.CHARACTER_CLASS>();
}
