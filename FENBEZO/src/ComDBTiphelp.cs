using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity component keeping DBTiphelp rows in one public list field.
/// </summary>
[AddComponentMenu("BS/SystemDataNG/ComDBTiphelp")]
public class ComDBTiphelp : MonoBehaviour {
	
	public List<DBTiphelp> dataInfoList = new List<DBTiphelp>();	
}
