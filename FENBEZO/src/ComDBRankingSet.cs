/*
 * Unity component keeping DBRankingSet rows in one public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBRanking")]
public class ComDBRankingSet : MonoBehaviour {

	public List<DBRankingSet> dataInfoList = new List<DBRankingSet>();
}
