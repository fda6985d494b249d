/*
 * Describes how one sound type plays and how repeated requests for it overlap. GameSoundGroupMgr
 * compares m_OverlapTime and m_MaxCount against the groups that are live.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class DBSoundTypeData
{
	public int m_SoundType = 0;
	
	public DefineGameSound.PlayType m_PlayType;
	public DefineGameSound.OverlapType m_OverlapType;
	
	public float m_OverlapTime = 0f;	
	public float m_MaxCount = 0f;
}

public class ComDBSoundTypeData : MonoBehaviour
{
    public List<DBSoundTypeData> dataInfoList = new List<DBSoundTypeData>();
}
