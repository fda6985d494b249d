/*
 * Unity component holding DBQuestMissionText rows in a single public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBQuestMissionText")]
public class ComDBQuestMissionText : MonoBehaviour {

	public List<DBQuestMissionText> dataInfoList = new List<DBQuestMissionText>();
}
