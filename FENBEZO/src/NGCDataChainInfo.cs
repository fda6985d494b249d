using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataChainInfo
{
	public int chainSkillID;
	public float chainStartWidth;
	public float chainEndWidth;
	public List<Material> chainMaterialList = new List<Material>();
	public AnimationClip chainAnimationClip;
	public float chainCutDistance;
	public float chainAttackDelayTime;
	public float chainDamagePercent;
}
