using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/DBSkillFunctionInfo" )]
public class ComBSDBSkillFunctionInfo : MonoBehaviour
{
	//---------------------------------------------------------------------
	public List<BSDBSkillFunctionInfo> datas = new List<BSDBSkillFunctionInfo>();
}
