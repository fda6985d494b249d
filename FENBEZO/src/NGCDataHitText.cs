using UnityEngine;
using System;

[Serializable]
public class NGCDataHitText
{
	public float ownDmgScale;
	public float ownMissScale;
	public float ownRestoreHPScale;
	public bool isShowRestoreHP;
	public float enemyDmgScale;
	public Vector3 enemyCriImgDmgOffsetPos;
	public float enemyCriImgDmgScale;
	public Vector3 enemyCriNumDmgOffsetPos;
	public float enemyCriNumDmgScale;
	public bool isShowCriAbsorb;
	public Vector3 criAbsorbNumOffsetPos;
	public float criAbsorbNumScale;
	public Vector3 goldImgOffsetPos;
	public float goldImgScale;
	public Vector3 goldNumOffsetPos;
	public float goldNumScale;
	public float towerDmgScale;
}
