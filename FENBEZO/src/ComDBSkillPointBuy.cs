/*
 * Unity component holding DBSkillPointBuy rows in a single public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBSkillPointBuy")]
public class ComDBSkillPointBuy : MonoBehaviour {

	public List<DBSkillPointBuy> dataInfoList = new List<DBSkillPointBuy>();
}
