/*
 * Unity component holding DBQuestMissionTarget rows in a single public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBQuestMissionTarget")]
public class ComDBQuestMissionTarget : MonoBehaviour {

	public List<DBQuestMissionTarget> dataInfoList = new List<DBQuestMissionTarget>();
}
