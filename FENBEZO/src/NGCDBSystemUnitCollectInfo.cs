using UnityEngine;
using System;

[Serializable]
public class NGCDBSystemUnitCollectInfo
{
	public NGCDataMgr.DATA_TYPE dataType;
	public GameObject           dataGO;
}
