using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataTutorial
{
	public List<NGCDataTutorialCha> chaList = new List<NGCDataTutorialCha>();
}
