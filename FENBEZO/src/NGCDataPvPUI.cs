using UnityEngine;
using System;

[Serializable]
public class NGCDataPvPUI
{
	public Color myNickNameColor;
	public Color myTeamNickNameColor;
	public Color enemyNickNameColor;
	public Color grayNickNameColor;
	public Color disconnectTextColor;
	public Color disconnectFaceColor;
	public Color disconnectBGColor;
}
