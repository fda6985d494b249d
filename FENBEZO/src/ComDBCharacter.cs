using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[AddComponentMenu("BS/SystemDataNG/ComDBCharacter")]
public class ComDBCharacter : MonoBehaviour
{
    //--------------------------------------------
    public List<DBCharacter> dataInfoList = new List<DBCharacter>();
}
