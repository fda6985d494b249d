/*
 * Plays a popup's closing animations and then hides it. BN_Close pairs each animationRoot entry
 * with the aniClip at the same index and adds any clip the Animation lacks. While time runs, a
 * coroutine waits for the longest clip, sends each funcCloses message and calls Close. While
 * Time.timeScale is 0, Update steps the clips forward by hand instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_ActionControl_Popup : MonoBehaviour
{
	public Animation[]	animationRoot;
	public AnimationClip[]	aniClip;
	/// <summary>
	/// Normalized clip time (0 to 1) that Update sets while the game is paused.
	/// </summary>
	private float	aniNormalizedTime = 0.0f;
	/// <summary>
	/// True from BN_Close until the closing animation ends; Update does nothing while it is false.
	/// </summary>
	private bool	isPlay = false;

	/// <summary>
	/// When true, BN_Close is ignored until isCloseable is also set.
	/// </summary>
	protected bool	turnOnCloseable = false;
	protected bool	isCloseable = false;

	public List<EventDelegate> funcCloses = new List<EventDelegate>();

	private void Awake()
	{
		if(this.animationRoot == null)
		{
			return;
		}
	}

	//닫기
	protected virtual void Close()
	{
		this.gameObject.SetActive(false);
	}

	//액션이 있나 반환해준다.
	public bool IsPlaying()
	{
		bool result = false;

		if(this.animationRoot != null && 0 < this.animationRoot.Length)
		{
			for(int i=0; i<this.animationRoot.Length; ++i)
			{
				if(this.animationRoot[i] == null)
				{
					continue;
				}
				
				if(this.animationRoot[i].isPlaying == true)
				{
					result = true;
					break;
				}
			}
		}

		return result;
	}

	//창닫기버튼을 눌렀을때
	public void BN_Close()
	{
		//닫기 누르기 허용이 false 일때 닫아지지 않도록 막아줌
		if(this.turnOnCloseable == true &&
		   this.isCloseable == false)
		{
			return;
		}

		// An inactive popup cannot run coroutines, so closing a hidden popup does nothing.
		if(this.gameObject.activeInHierarchy == false) {
			return;
		}

		// Both arrays are indexed together, so aniClip needs at least as many entries as
		// animationRoot.
		for(int i=0; i<this.animationRoot.Length; ++i)
		{
			if(this.animationRoot[i].GetClip(this.aniClip[i].name) == null) {
				this.animationRoot[i].AddClip(this.aniClip[i], this.aniClip[i].name);
			}
		}

		this.isPlay = true;
		this.aniNormalizedTime = 0;

		// WaitForSeconds uses scaled time and would never finish while paused, so Update drives
		// the clips instead.
		if(0 != Time.timeScale)
		{
			StartCoroutine_Auto(StartAnimation());
		}
	}

	IEnumerator StartAnimation()
	{
		float fWait = 0.0f;
		// fWait ends as the longest clip length; clips of 0.3 and 0.5 seconds wait 0.5.
		for(int i = 0; i < this.animationRoot.Length; ++i){
			this.animationRoot[i].Play(aniClip[i].name);
			if(fWait < aniClip[i].length)
				fWait = aniClip[i].length;
		}	
		yield return new WaitForSeconds(fWait);
		
		this.isPlay = false;

		for(int i = 0; i < funcCloses.Count; ++i)
		{
			funcCloses[i].target.SendMessage(funcCloses[i].methodName);	
		}

		Close();
	}
	
	private void Update()
	{
		if(this.isPlay == false)
		{
			return;
		}

		if(Time.timeScale == 0)
		{
			// Adds 0.033 per frame, so about 31 frames pass before the time reaches 1.0 and the
			// popup closes. This path calls Close without sending the funcCloses messages.
			if(this.aniNormalizedTime < 1.0f)
			{
				for(int i = 0; i < this.animationRoot.Length; ++i){
					this.animationRoot[i].Play(this.aniClip[i].name);
					this.animationRoot[i][this.aniClip[i].name].normalizedTime = this.aniNormalizedTime;
				}
				this.aniNormalizedTime += 0.033f;
			}
			else
			{
				this.isPlay = false;
				Close();
			}
		}
	}
}
