/*
 * Unity component keeping DBMapSpecial rows in one serialized public list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBMapSpecial")]
public class ComDBMapSpecial : MonoBehaviour {
	
	public List<DBMapSpecial> dataInfoList = new List<DBMapSpecial>();
}
