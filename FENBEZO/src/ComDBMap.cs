/*
 * Unity component whose only state is a serialized public list of DBMap rows.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBMap")]
public class ComDBMap : MonoBehaviour {

	public List<DBMap> dataInfoList = new List<DBMap>();
}
