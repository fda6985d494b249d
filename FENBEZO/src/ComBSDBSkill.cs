using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/DBSkill" )]
public class ComBSDBSkill : MonoBehaviour
{
	//---------------------------------------------------------------------
	public List<BSDBSkill> datas = new List<BSDBSkill>();
}
