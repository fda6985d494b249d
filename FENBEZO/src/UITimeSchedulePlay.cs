/*
 * Plays a list of time schedules under one root through TimeSchedulerMgr, addressing each by
 * PanelKey plus its list index. Init stores the completion callback and readies every schedule.
 * Play, Ready, SetEndState and Stop each forward one index. The virtual EventCB and CompleteCB
 * hooks let subclasses react, and CompleteFunc finally invokes the stored callback.
 */
using UnityEngine;
using System.Collections.Generic;

// UIPanel에 달아놓는다.
public class UITimeSchedulePlay : MonoBehaviour
{
    public Transform PlayRoot;
    public int PanelKey;
    public List<GameObject> TimeScheduleList = new List<GameObject>();

    DelegateObjectFunc completeFunc;

    bool isInit = false;

    public virtual void Init(DelegateObjectFunc completeFunc_ = null)
    {
        completeFunc = completeFunc_;

        // The callback is stored first, so with an empty list Play still reports completion at
        // once through it.
        if (TimeScheduleList == null || TimeScheduleList.Count <= 0) return;
        
        isInit = true;

        for (int i = 0; i < TimeScheduleList.Count; ++i)
        {
            Ready(i);
        }
    }

    public virtual void Ready(int idx = 0)
    {
        if (!isInit) return;
        // Ids are PanelKey + idx, so PanelKey 100 with index 2 gives 102; idx must be within the
        // list.
        TimeSchedulerMgr.Instance.readyTimeScheduler(PanelKey + idx, TimeScheduleList[idx], PlayRoot);
    }

    public virtual void SetEndState(int idx = 0)
    {
        if (!isInit) return;
        TimeSchedulerMgr.Instance.endTimeScheduler(PanelKey + idx, TimeScheduleList[idx], PlayRoot);
    }

    public virtual void Play(int idx = 0)
    {
        if( gameObject.activeInHierarchy == false) gameObject.SetActive(true);
        if (!isInit)
        {
            CompleteCB(null);
            return;
        }

        TimeSchedulerMgr.Instance.playTimeScheduler(PanelKey + idx, TimeScheduleList[idx], PlayRoot, EventCB, CompleteCB);
    }

    public virtual void Stop(int idx = 0)
    {
        if (!isInit) return;
        TimeSchedulerMgr.Instance.stopTimeScheduler(PanelKey + idx);
    }

    protected virtual void EventCB(object arg)
    {
    }

    protected virtual void CompleteCB(object arg)
    {
        CompleteFunc(arg);
    }

    protected void CompleteFunc(object arg)
    {
        if (completeFunc != null)
        {
            completeFunc(arg);
        }
    }
}
