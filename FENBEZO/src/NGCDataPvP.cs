using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataPvP
{
	public int minPing;
	public int maxPing;
	public float warnningTime;
	public NGCDataPvPUI ui = new NGCDataPvPUI();
	public List<NGCDataPvPChaInfo> chaInfos = new List<NGCDataPvPChaInfo>();
}
