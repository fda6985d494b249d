using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBAttendEventSet")]
public class ComDBAttendEventSet : MonoBehaviour
{
    //--------------------------------------------
    public List<DBAttendEventSet> dataInfoList = new List<DBAttendEventSet>();
}
