/*
 * Plays UI clips by name with a per-clip delay and volume, but only when effect sounds are on. The
 * first Play adds an AudioSource to the app root and builds the name lookup. Each Play then starts
 * a coroutine that waits beginSoundTime and plays the clip once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISoundList : MonoBehaviour
{
	[System.Serializable]
	public class UISoundData
	{
		public AudioClip	clip;
		public float 		beginSoundTime 	= 0.0f;
		public float 		soundVolume 	= 1.0f;
	}
	public UISoundData[]			audioList;
	private AudioSource				SoundRoot;
	private Dictionary<string, UISoundData> dic;

	/// <summary>
	/// 가장 먼저 Dictionary에 해당 Clip을 넣어준다
	/// </summary>
	private void init()
	{
		if( audioList != null )
		{
			dic = new Dictionary<string, UISoundData>();
			for(int i = 0; i < audioList.Length; ++i)
			{
				// When entries share a clip name, the first is kept.
				if( !dic.ContainsKey(audioList[i].clip.name) )
				{
					dic.Add(audioList[i].clip.name, audioList[i]);
				}
			}
		}
	}
	
	public void Play( string strSoundName )
	{
		if( !NGCGameDocument.Instance.Option.IsOnFXSound )
			return;

		if( !string.IsNullOrEmpty(strSoundName) )
		{
			if( SoundRoot == null )
			{
				SoundRoot = ComNGCApp.root.gameObject.AddComponent( "AudioSource" ) as AudioSource;
				init();
			}
			// The coroutine runs on the app root, so deactivating this object does not cancel a
			// pending delay.
			ComNGCApp.root.StartCoroutine( PlaySound( strSoundName ) );
		}
	}


	private IEnumerator PlaySound( string strSoundName )
	{
		if( !dic.ContainsKey( strSoundName ) )
			yield break;

		yield return new WaitForSeconds( dic[strSoundName].beginSoundTime );

		SoundRoot.PlayOneShot( dic[strSoundName].clip, dic[strSoundName].soundVolume );
	}
}
