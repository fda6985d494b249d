using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/BSDBSkillTree" )]
public class ComBSDBSkillTree : MonoBehaviour
{
	//---------------------------------------------------------------------
	public BSDBSkillTree datas = new BSDBSkillTree();
}
