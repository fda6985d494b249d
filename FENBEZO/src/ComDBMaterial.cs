/*
 * Unity component keeping DBMaterial rows in one serialized public list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBMaterial")]
public class ComDBMaterial : MonoBehaviour {
	
	public List<DBMaterial> dataInfoList = new List<DBMaterial>();
	
	
}
