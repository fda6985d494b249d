using UnityEngine;
using System;

[Serializable]
public class PVP_Sound_Data
{
	public string fileName;
	public AudioClip sourceClip;

	public PVP_Sound_Data()
	{
	}
	public PVP_Sound_Data(string fileName, AudioClip sourceClip)
	{
		this.fileName = fileName;
		this.sourceClip = sourceClip;
	}
}
