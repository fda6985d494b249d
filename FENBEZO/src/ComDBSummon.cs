using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity component keeping DBSummon rows in one public list field.
/// </summary>
[AddComponentMenu("BS/SystemDataNG/ComDBSummon")]
public class ComDBSummon : MonoBehaviour {
	
	public List<DBSummon> dataInfoList = new List<DBSummon>();
}
