/*
 * Unity component keeping DBMapOpen rows in one serialized public list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBMapOpen")]
public class ComDBMapOpen : MonoBehaviour {

	public List<DBMapOpen> dataInfoList = new List<DBMapOpen>();
}
