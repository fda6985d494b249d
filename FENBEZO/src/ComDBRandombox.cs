/*
 * Unity component keeping DBRandombox rows in one public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBRandombox")]
public class ComDBRandombox : MonoBehaviour {

	public List<DBRandombox> dataInfoList = new List<DBRandombox>();
}
