using System;
using System.Collections.Generic;

[Serializable]
public class NGCDBScenarioScript
{
	public int m_ScriptID;
	public List<int> m_WindowIDList = new List<int>();
}
