using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/DBSkillInfo" )]
public class ComBSDBSkillInfo : MonoBehaviour
{
	//---------------------------------------------------------------------
	public List<BSDBSkillInfo> datas = new List<BSDBSkillInfo>();
}
