/*
 * Keeps a lasting fire area that judges any entering collider's root object, other than its owner,
 * against the owner's current skill.
 */
using UnityEngine;
using System;
using static DefineGamePlay; // 영웅 모두 사용 

// 지속형 화염구
[AddComponentMenu ("BS/Object/ComBSFireObject")]
public class ComBSFireObject : MonoBehaviour
{
	private ComBSUnit owner;
	public ComBSUnit Owner{get{return owner;} set{owner = value;}}

	void OnTriggerEnter (Collider other)
	{
		GameObject colGO = other.transform.root.gameObject; 

		if( colGO.gameObject != owner.gameObject ) {
			BSSkill skill = owner.UnitSkill.CurSkill;
			BSJudge.Judge(gameObject,colGO,skill);
		}
	}
}
