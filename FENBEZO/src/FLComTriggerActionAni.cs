/*
 * Plays an animation clip by sampling it by hand each frame, through a swappable per-frame
 * delegate. Play picks the state: forward, reverse, ping-pong, loop, stopped, or native playback
 * that fires clip events. Update calls whichever state is current, and the state methods hand over
 * to one another when the clip ends. Elapsed time is kept across Play calls on the same clip, so
 * switching direction continues from the current pose.
 */
using UnityEngine;

using SolriRel;
	
public class FLComTriggerActionAni : MonoBehaviour 
{
	private delegate void DelegateUpdateFunc();

	float							curElapsedTime				= 0f;
	
	TRIGGER_ANI_TYPE				aniType;
	TRIGGER_ANI_PLAY_TYPE			playType;
	TRIGGER_ANI_STOP_TYPE			stopType					= TRIGGER_ANI_STOP_TYPE.NONE;
	Animation						ani							= null;
	AnimationClip					aniClip						= null;
	float							aniTime						= 0f;
	float							aniSpeed					= 0f;
	bool							isNotVisibleWhenAniEnd		= false;
	
	float							curNormalizeTime			= 0f;
	
	/// <summary>
	/// Current per-frame state. It is set to UpdateStop in Awake and is never null afterwards.
	/// </summary>
	DelegateUpdateFunc				updateFunc					= null;
	/// <summary>
	/// Holds the state that was active when STOP arrived, so a later ping-pong request can resume
	/// it.
	/// </summary>
	DelegateUpdateFunc				curUpdateFunc				= null;
	
	/// <summary>
	/// 초기화
	/// </summary>
	void Awake()
	{
		ani 						= this.gameObject.GetComponentInChildren<Animation>();
		updateFunc					= UpdateStop;
	}
	
	/// <summary>
	/// Play the specified aniName, aniType, aniSpeed and isNotVisibleWhenAniEnd.
	/// </summary>
	/// <param name='aniName'>
	/// Ani name.
	/// </param>
	/// <param name='aniType'>
	/// Ani type.
	/// </param>
	/// <param name='aniSpeed'>
	/// Ani speed.
	/// </param>
	public bool Play(string aniName, TRIGGER_ANI_TYPE aniType, float aniSpeed, bool isNotVisibleWhenAniEnd)
	{
		this.aniType			= aniType;
		this.isNotVisibleWhenAniEnd	= isNotVisibleWhenAniEnd;
		
		// Returns false when the Animation has no state with this name. aniType and the hide flag
		// have already been stored by then.
		if (ani[aniName] == null)
		{
			return false;
		}
		
		// Time resets only when the clip changes. Example: forward play reaches 0.6 s of a 1 s
		// clip; a REVERSE request then plays back from 0.6, not from 1.
		if (ani[aniName].clip != aniClip)
		{
			curElapsedTime		= 0f;
		}
		
		aniClip					= ani[aniName].clip;
		aniTime					= ani[aniClip.name].length;
		
		// Values at or above STOP are cast to stop types and the rest to play types, so the two
		// enums must share numbering with TRIGGER_ANI_TYPE.
		if (this.aniType >= TRIGGER_ANI_TYPE.STOP)
		{
			stopType			= (TRIGGER_ANI_STOP_TYPE)this.aniType;
		}
		else
		{
			// Speed and playType change only on play requests. A stop request keeps them, so
			// STOP_PLAY_FINISH lets the current forward run finish at its speed.
			playType				= (TRIGGER_ANI_PLAY_TYPE)this.aniType;
			stopType				= TRIGGER_ANI_STOP_TYPE.NONE;
			this.aniSpeed			= aniSpeed;
		}

		if (stopType == TRIGGER_ANI_STOP_TYPE.STOP)
		{
			curUpdateFunc	= updateFunc;
			updateFunc		= UpdateStop;
		}
		else if (playType == TRIGGER_ANI_PLAY_TYPE.REVERSE)
		{
			updateFunc		= UpdateReverse;
			// Clamps any overshoot so reverse starts exactly at the clip end.
			if (curElapsedTime >= aniTime)
			{
				curElapsedTime		= aniTime;
			}
		}
		else if (playType == TRIGGER_ANI_PLAY_TYPE.PLAY)
		{
			updateFunc		= UpdatePlay;
		}
		else if (playType == TRIGGER_ANI_PLAY_TYPE.PLAY_WITH_ANI_EVENT)
		{
			// This mode uses Animation.Play instead of sampling, so events placed on the clip
			// fire.
			ani.Play(aniClip.name);
			updateFunc		= UpdatePlayWithAniEvent;
		}
		else if (playType == TRIGGER_ANI_PLAY_TYPE.PLAY_PING_PONG || playType == TRIGGER_ANI_PLAY_TYPE.LOOP)
		{
			if (stopType == TRIGGER_ANI_STOP_TYPE.NONE)
			{
				// Ping-pong resumes the state saved by STOP, for example UpdateReverse. LOOP, or
				// the absence of a saved state, starts forward.
				if (curUpdateFunc == null || curUpdateFunc == (DelegateUpdateFunc)UpdateStop || playType == TRIGGER_ANI_PLAY_TYPE.LOOP)
				{
					updateFunc	= UpdatePlay;
				}
				else
				{
					updateFunc	= curUpdateFunc;
				}
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		updateFunc();
	}
	
	//////////////////////////////////////
	// 업데이트 Func
	
	/// <summary>
	/// Updates the play with ani event.
	/// </summary>
	void UpdatePlayWithAniEvent()
	{
		// The state ends only when the hide flag is set; otherwise it stays here after the clip
		// finishes.
		if (ani.IsPlaying(aniClip.name) == false && isNotVisibleWhenAniEnd == true)
		{
			this.gameObject.SetActive(false);
			updateFunc		= UpdateStop;
		}
	}
	
	/// <summary>
	/// Updates the play.
	/// </summary>
	void UpdatePlay()
	{
		curElapsedTime			+= Time.deltaTime*aniSpeed;
		
		if (curElapsedTime >= aniTime)
		{
			curElapsedTime		= aniTime;
			// Samples the exact last frame so the pose lands on the clip end rather than short of
			// it.
			ani.gameObject.SampleAnimation(aniClip, aniTime);

			// The pending stop type is checked before ping-pong and loop, so a finish request ends
			// the run instead of bouncing or repeating.
			if (stopType == TRIGGER_ANI_STOP_TYPE.STOP_PLAY_FINISH || playType == TRIGGER_ANI_PLAY_TYPE.PLAY)
			{
				if (isNotVisibleWhenAniEnd == true)
				{
					this.gameObject.SetActive(false);
				}
				updateFunc		= UpdateStop;
			}
			else if (playType == TRIGGER_ANI_PLAY_TYPE.PLAY_PING_PONG)
			{
				updateFunc		= UpdateReverse;
			}
			else if (playType == TRIGGER_ANI_PLAY_TYPE.LOOP)
			{
				// Any overshoot is dropped. With aniTime 2 and elapsed 2.03, frame 2 is sampled
				// and the next frame restarts from 0.
				curElapsedTime	= 0f;
				updateFunc		= UpdatePlay;
			}
		}
		else
		{
			ani.gameObject.SampleAnimation(aniClip, curElapsedTime);
		}
		
	}
	
	/// <summary>
	/// Updates the reverse.
	/// </summary>
	void UpdateReverse()
	{
		curElapsedTime			-= Time.deltaTime*aniSpeed;
		
		if (curElapsedTime <= 0f)
		{
			ani.gameObject.SampleAnimation(aniClip, 0f);
			curElapsedTime					= 0f;
			
			// In plain REVERSE mode neither branch applies, so the state keeps clamping to 0 and
			// resampling the first frame each Update.
			if (stopType == TRIGGER_ANI_STOP_TYPE.STOP_REVERSE_FINISH)
			{
				if (isNotVisibleWhenAniEnd == true)
				{
					this.gameObject.SetActive(false);
				}
				updateFunc						= UpdateStop;
			}
			else if (playType == TRIGGER_ANI_PLAY_TYPE.PLAY_PING_PONG)
			{
				updateFunc						= UpdatePlay;
			}
		}
		else
		{
			ani.gameObject.SampleAnimation(aniClip, curElapsedTime);
		}
	}
	
	/// <summary>
	/// Updates the stop.
	/// </summary>
	void UpdateStop()
	{
		
	}
}
