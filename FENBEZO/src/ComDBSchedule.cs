/*
 * Unity component keeping DBSchedule rows in one public list field.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/SystemDataNG/ComDBSchedule")]
public class ComDBSchedule : MonoBehaviour {

	public List<DBSchedule> dataInfoList = new List<DBSchedule>();
}
