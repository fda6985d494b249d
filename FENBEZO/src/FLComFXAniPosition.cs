/*
 * Runs a list of timed relative moves. Each frame, every entry whose startTime (seconds since
 * Start) has passed starts an iTween move over runingTime and is then dropped, so it fires only
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FLFXAniPosition
{
	[SerializeField]
	public float startTime = 0.0f;
	[SerializeField]
	public float runingTime = 0.0f;
	[SerializeField]
	public Vector3 destPosition = Vector3.zero;
}

// 에니메이션 포지션
[AddComponentMenu("SolriRel/FX/AniPosition")]
public class FLComFXAniPosition : MonoBehaviour
{
	public List<FLFXAniPosition> aniList = new List<FLFXAniPosition>();
	private float awakeTime = 0.0f;
	private List<FLFXAniPosition> removeList = new List<FLFXAniPosition>();

	void Start()
	{
		awakeTime = Time.time;
	}

	// 갱신
	void Update()
	{
		float curTime = Time.time - awakeTime;
		
		foreach (FLFXAniPosition item in aniList)
		{
			if (item.startTime > curTime)
			{
				continue;
			}
			
			if (item.destPosition != Vector3.zero)
			{
				// The target is destPosition turned into this object's local axes and added to its
				// current position; a zero offset skips the move but still removes the entry.
				iTween.MoveTo(gameObject, transform.position + transform.TransformDirection(item.destPosition), item.runingTime);
			}
			
			// Removal waits until after the loop, because changing aniList inside its own foreach
			// would throw.
			removeList.Add(item);
		}

		if (removeList.Count > 0)
		{
			foreach(FLFXAniPosition item in removeList)
			{
				aniList.Remove(item);
			}
			removeList.Clear();
		}
	}
}
