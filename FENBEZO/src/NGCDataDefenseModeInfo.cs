using UnityEngine;
using System;

[Serializable]
public class NGCDataDefenseModeInfo
{
	public int maxFloor;
	public int maxWave;
	public int maxTowerHP;
	public DayOfWeek refreshDayOfWeek;
	public float waitTimeWave;
	public float waitTimeClear;
	public float waitTimeFail;
	public float waitTimeTowerAni;
	public bool isCameraWalking;
	public Vector3 cameraTargetPosition;
	public float cameraVelocity;
}
