/*
 * Unity component keeping DBRewardSet rows in one public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBRewardSet")]
public class ComDBRewardSet : MonoBehaviour {
	
	public List<DBRewardSet> dataInfoList = new List<DBRewardSet>();
}
