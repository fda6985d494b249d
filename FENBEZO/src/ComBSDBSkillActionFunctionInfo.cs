using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/DBSkillActionFunctionInfo" )]
public class ComBSDBSkillActionFunctionInfo : MonoBehaviour
{
	//---------------------------------------------------------------------
	public List<BSDBSkillFunctionInfo> datas = new List<BSDBSkillFunctionInfo>();
}
