using UnityEngine;
using System;

[Serializable]
public class NGCDataPathGuideInfo
{
	public Vector2 monsterPointStartingPoint;
	public float monsterPointNear;
	public float monsterPointFar;
	public float monsterPointMinDist;
	public float monsterPointMaxDist;
	public float monsterPointMinScale;
	public float monsterPointMaxScale;
	public Vector2 triggerDirectionStartingPoint;
	public float triggerDirectionDist;
}
