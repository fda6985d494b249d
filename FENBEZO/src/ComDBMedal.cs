/*
 * Unity component keeping DBMedal rows in one serialized public list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBMedal")]
public class ComDBMedal : MonoBehaviour {
	
	public List<DBMedal> dataInfoList = new List<DBMedal>();
	
	
}
