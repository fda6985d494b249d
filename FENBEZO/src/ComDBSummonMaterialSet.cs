using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity component holding DBSummonMaterialSet rows in a single public list field here.
/// </summary>
[AddComponentMenu("BS/SystemDataNG/ComDBSummonMaterialSet")]
public class ComDBSummonMaterialSet : MonoBehaviour {
	
	public List<DBSummonMaterialSet> dataInfoList = new List<DBSummonMaterialSet>();
}
