using System;

[Serializable]
public class NGCDataMonsterInfo
{
	public float monDisappearStartTime;
	public float monDisappearTime;
	public float absorbStartTimeWhenDisappear;
}
