using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/DBSkillLink" )]
public class ComBSDBSkillLink : MonoBehaviour
{
	//---------------------------------------------------------------------
	public List<BSDBSkillLink> datas = new List<BSDBSkillLink>();
}
