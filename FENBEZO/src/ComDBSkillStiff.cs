using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBSkillStiff")]
public class ComDBSkillStiff : MonoBehaviour
{
    //--------------------------------------------
    public List<DBSkillStiff> dataInfoList = new List<DBSkillStiff>();
}
