/*
 * Wraps one AudioClip, which GameSound fills in Startup and plays.
 */
using UnityEngine;

public class GameSoundClip 
{
	private AudioClip m_AudioClip;	// 오디오 클립

	public AudioClip clip
	{
		set { m_AudioClip = value; }
		get { return m_AudioClip; }
	}
}
