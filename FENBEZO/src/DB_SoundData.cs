/*
 * Holds one row of the sound table per sound layer, a comparer that orders rows by sound ID, and a
 * component that stores the rows and can sort them in place. Several rows may share one ID, and
 * GameSoundDataMgr groups them under that ID.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class DBSoundData
{
	public int m_SoundID = 0;
	public int m_SoundType = 0;
	
	public string m_ResourceName;
	
	public DefineGameSound.LoopType m_LoopType = DefineGameSound.LoopType.NONE;
	public DefineGameSound.LinkType m_LinkType;
	
	public int m_LoopCount = 0;
	public float m_LoopGapTime = 0f;
	/// <summary>
	/// GameSoundGroup overwrites this on the shared row for linked entries, placing the entry after
	/// the previous one ends.
	/// </summary>
	public float m_BeginTime = 0f;
	
	public float m_Volume = 0f;
	public float m_FadeInTime = 0f;
	public float m_FadeOutTime = 0f;

	public float m_minDistance = 0f;
	public float m_maxDistance = 0f;	
	
	private AudioClip m_AudioClip = null;

	public AudioClip clip {
		get {
    		return m_AudioClip;
  		}
  		set {
			m_AudioClip = value;
  		}
	}
}

public class DBSoundDataComparer : IComparer<DBSoundData> {
	public int Compare(DBSoundData x, DBSoundData y) {
		// Equal IDs compare as 0, and List.Sort is not stable, so rows that share an ID may change
		// their relative order.
		if (x.m_SoundID > y.m_SoundID)
			return 1;
		if (x.m_SoundID < y.m_SoundID)
			return -1;
		else
			return 0;
	}
}

public class ComDBSoundData : MonoBehaviour
{
    public List<DBSoundData> dataInfoList = new List<DBSoundData>();
	
	public void Sort() {
		dataInfoList.Sort(new DBSoundDataComparer());
	}
}
