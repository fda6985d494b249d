/*
 * Runs one timed sequence for a trigger. Play marks the target trigger ready and starts counting
 * elapsed time, and Update forwards to whichever step function is active. When the configured
 * duration passes, the trigger is set back to not ready and the manager is told the sequence
 * ended. SetComplete is a separate, later notice that stops updates.
 */
using UnityEngine;

public class FLTriggerEventTime
{
	#region Value

	public enum STATE
	{
		PLAY,
		END,
		COMPLETE,
	}

	private delegate void DelegateUpdateFunc(float elpasedTime);

	private SolriRel.FLTriggerActionElementEventTime element;

	private float curElapsedTime;
	private STATE state;
	private DelegateUpdateFunc updateFunc;

	SolriRel.FLTrigger curTrigger;
	int completeCount;
	#endregion

	#region Proeprty
	public SolriRel.FLTriggerActionElementEventTime Element
	{
		get
		{
			return element;
		}
	}
	public STATE State
	{
		get
		{
			return state;
		}
	}
	#endregion

	#region Method
	public FLTriggerEventTime()
	{
		// Starts stopped, so Update does nothing before Play.
		updateFunc = UpdateStop;
	}
	/// <summary>
	/// 현재 재생되고 있는 eventTime의 trigger id를 반환함
	/// 재생되지 않는 상태면 -1을 반환함
	/// </summary>
	public int GetTriggerID()
	{
		// state defaults to PLAY, but element stays null until Play, so -1 is returned before then
		// as well.
		if (state == STATE.PLAY)
		{
			if (element != null)
			{
				return element.triggerID;
			}
		}
		return -1;
	}
	public void Play(SolriRel.FLTriggerActionElementEventTime element)
	{
		SolriRel.FLTrigger trigger = FLComTriggerMgr.root.GetTrigger(element.triggerID);

		if (trigger != null)
		{

			// A trigger that is already ready is not restarted, so a second Play on it is ignored.
			if (false == trigger.IsReady)
			{
				curTrigger = trigger;
				this.element = element;
				curElapsedTime = 0.0f;
				state = STATE.PLAY;
				updateFunc = UpdateCheck;
				curTrigger.SetReady(true);

				//먼저 플레이된 eventTime이 있으면 대기 상태로 만든다.
				FLComTriggerMgr.root.SendMessageEventTimeStart(element);
			}
		}
		
	}


	public void Update(float elpasedTime)
	{
		updateFunc(elpasedTime);
	}
	public void UpdateCheck(float elpasedTime)
	{
		curElapsedTime += elpasedTime;

		//점차 재생시간 카운트가 증가함.
		if (curElapsedTime >= element.eventTime)
		{
			// Example: with an eventTime of 3 and updates of 1 second each, the third update ends
			// the sequence.
			curElapsedTime = 0.0f;

			state = STATE.END;

			FLComTriggerMgr.root.SendMessageEventTimeEnd(element);
			updateFunc = UpdateStop;
			
			
			if (curTrigger != null)
			{
				curTrigger.SetReady(false);
			}
		}

	}
	public void UpdateStop(float elpasedTime)
	{
		
	}
	/// <summary>
	/// 처리해야 할 EventTime 패킷을 모두 처리했을 때 호출됨
	/// </summary>
	public void SetComplete()
	{
		FLComTriggerMgr.root.SendMessageEventTimeComplete(element);

		state = STATE.COMPLETE;
		updateFunc = UpdateStop;
	}
	#endregion
}
