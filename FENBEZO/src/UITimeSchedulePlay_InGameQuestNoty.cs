/*
 * Quest notification that shows the quest complete panel on Init and ignores schedule events.
 * After completion it waits endTime, then hides itself and reports completion.
 */
using UnityEngine;

public class UITimeSchedulePlay_InGameQuestNoty : UITimeSchedulePlay
{
    public float endTime;

    public override void Init(DelegateObjectFunc completeFunc_ = null)
    {
        base.Init(completeFunc_);
        // The panel is shown even when base Init returned early for an empty list.
        BSModalDlgMgr.root.questCompletePanel.Show();
    }

    protected override void EventCB(object arg)
    {
    }

    protected override void CompleteCB(object arg)
    {
        TimeCallBackMgr.Instance.setProcess(endTime, EndTimeCB, null, null);
    }

    void EndTimeCB(object arg)
    {
        BN_Close();
    }

    void BN_Close()
    {
        if (gameObject.activeInHierarchy) gameObject.SetActive(false);
        CompleteFunc(null);
    }
}
