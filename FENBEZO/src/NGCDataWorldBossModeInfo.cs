using System;

[Serializable]
public class NGCDataWorldBossModeInfo
{
	public int maxCreateRoom;
	public int hurryUpSecond;
	public float waitTimeClear;
	public float waitTimeFail;
	public float waitTimeTimeOver;
}
