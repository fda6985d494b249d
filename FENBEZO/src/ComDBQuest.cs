/*
 * Unity component keeping DBQuest rows in one serialized public list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBQuest")]
public class ComDBQuest : MonoBehaviour {

	public List<DBQuest> dataInfoList = new List<DBQuest>();
}
