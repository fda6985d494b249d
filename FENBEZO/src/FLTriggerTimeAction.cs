/*
 * Delays trigger action elements. Each FLTriggerTimeAction adds up elapsed time and, once the
 * total reaches its invoke time, calls the element's DoAction. FLTriggerTimeActionList updates all
 * pending entries and drops each one after it fires.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class FLTriggerTimeAction 
{
	#region Value
	float invokeTime;
	float curElapsedTime;

	FLTriggerActionElement element;
	#endregion

	public FLTriggerTimeAction(FLTriggerActionElement element, float time)
	{
		this.invokeTime = time;
		this.element = element;
		curElapsedTime = 0.0f;
	}

	public FLTriggerTimeAction(FLTriggerActionElement element)
	{
		this.invokeTime = element.invokeTime;
		this.element = element;
		curElapsedTime = 0.0f;
	}
	/// <summary>
	/// param가 invodeTime을 넘으면 DoAction을 호출하고 true 반환
	/// </summary>
	public bool Update(float elapsedTime)
	{
		curElapsedTime += elapsedTime;

		if (curElapsedTime >= invokeTime)
		{
			// The entry fires once and is removed even when DoAction skips it because the trigger
			// is not ready.
			element.Action.DoAction(element);
			return true;
		}

		return false;
	}
}

/// <summary>
/// 각각 다른 시간으로 재생될 트리거 Action element를 실에 엮어서 관리하는 곳
/// 타이머와의 연동 때문에 각각의 List가 따로 필요함.. 
/// </summary>
public class FLTriggerTimeActionList
{
	#region Value

	/// <summary>
	/// TriggerActionElement를 엮은 실
	/// </summary>
	public List<FLTriggerTimeAction> timeActionList = new List<FLTriggerTimeAction>();
	#endregion

	#region Method
	public void Update(float elapsedTime)
	{
		// Iterates backwards so removing a fired entry does not skip the next one.
		for(int i=timeActionList.Count-1; i >= 0; i--)
		{
			if (timeActionList[i].Update(elapsedTime))
			{
				timeActionList.RemoveAt(i);
			}
		}
	}
	public void Add(FLTriggerActionElement element)
	{
		FLTriggerTimeAction timeAction = new FLTriggerTimeAction(element);
		timeActionList.Add(timeAction);
	}
	/// <summary>
	/// Uses the given time instead of the element's invokeTime.
	/// </summary>
	public void Add( FLTriggerActionElement element, float time)
	{
		FLTriggerTimeAction timeAction = new FLTriggerTimeAction(element, time);
		timeActionList.Add(timeAction);
	}
	#endregion
}
