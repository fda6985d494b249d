using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBEquipment")]
public class ComDBEquipment : MonoBehaviour
{
    //--------------------------------------------
    public List<DBEquipment> dataInfoList = new List<DBEquipment>();
}
