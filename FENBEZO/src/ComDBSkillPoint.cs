/*
 * Unity component keeping DBSkillPoint rows in one public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBSkillPoint")]
public class ComDBSkillPoint : MonoBehaviour {
	
	public List<DBSkillPoint> dataInfoList = new List<DBSkillPoint>();
}
