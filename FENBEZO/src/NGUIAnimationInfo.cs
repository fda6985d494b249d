/*
 * Serializable settings and play-state tracker for one animation clip. Initialize binds an
 * Animation and an optional stop callback and applies speed and wrap mode to the clip. Play and
 * Stop set the state and drive the clip. Update must be called by the owner each frame: it turns
 * PLAY or REWIND into STOP and fires the callback once the clip is no longer playing.
 */
using UnityEngine;
using System;

[Serializable]
public class NGUIAnimationInfo {
	public enum PLAY_STATE_TYPE { STOP, PLAY, REWIND };
	
	public delegate void DelegateCallBackStopFunc();
	
	public AnimationClip clip;
	public float speed;
	public WrapMode wrapMode;
    
	float aniSpeed;
	PLAY_STATE_TYPE playStateType = PLAY_STATE_TYPE.STOP;

	Animation ani = null;
	DelegateCallBackStopFunc stopFunc = null;
	
	public PLAY_STATE_TYPE PlayStateType { get { return playStateType; } }
	
	public void Initialize(Animation ani, DelegateCallBackStopFunc stopFunc = null)
	{
		this.ani = ani;
		this.stopFunc = stopFunc;
		
		// A speed of zero or less falls back to 1, so the clip never freezes or runs backwards; 0
		// gives 1, 2 gives double speed.
		if (speed <= 0.0f)
			ani[clip.name].speed = 1.0f;
		else
			ani[clip.name].speed = speed;
		ani[clip.name].wrapMode = wrapMode;
	}
	
	public void Play()
	{
		playStateType = PLAY_STATE_TYPE.PLAY;
		
		if (ani != null)
			ani.Play(clip.name);
	}
	
	public void Update()
	{
		if (playStateType == PLAY_STATE_TYPE.PLAY || playStateType == PLAY_STATE_TYPE.REWIND)
		{
			// The callback fires once per play, because the state becomes STOP right after it.
			if (ani.IsPlaying(clip.name) == false)
			{
				if (stopFunc != null)
					stopFunc();
				playStateType = PLAY_STATE_TYPE.STOP;
			}
		}
	}
	
	public void Stop()
	{
		playStateType = PLAY_STATE_TYPE.STOP;
		if (ani != null) ani.Stop(clip.name);
	}
	
	/// <summary>
	/// Reapplies the same speed and wrap rules after the serialized fields change; Initialize must
	/// run first, since ani is used without a null check.
	/// </summary>
	public void ApplyAniInfo()
	{
		if (speed <= 0.0f)
			ani[clip.name].speed = 1.0f;
		else
			ani[clip.name].speed = speed;
		ani[clip.name].wrapMode = wrapMode;
	}
}
