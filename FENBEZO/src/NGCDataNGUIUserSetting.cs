using UnityEngine;
using System;

[Serializable]
public class NGCDataNGUIUserSetting
{
	public Color Btn_Normal;
	public Color Btn_Hover;
	public Color Btn_Pressed;
	public Color Btn_Disabled;
}
