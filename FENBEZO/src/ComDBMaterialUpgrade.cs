/*
 * Unity component keeping DBMaterialUpgrade rows in one serialized public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBMaterialUpgrade")]
public class ComDBMaterialUpgrade : MonoBehaviour {
	
	public List<DBMaterialUpgrade> dataInfoList = new List<DBMaterialUpgrade>();
}
