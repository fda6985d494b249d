/*
 * Level-up notice: SetUI fills the text and the schedule's event fires the effect generator. On
 * completion it waits endTime through TimeCallBackMgr, then clears the effects, hides the panel
 * and reports completion.
 */
using UnityEngine;

public class UITimeSchedulePlay_InGameLvUp : UITimeSchedulePlay
{
    public UILabel      laDesc;
    public UIEffectGenerator effectGenerator;
    public float        endTime;
    
    public void SetUI(int level, int getSkillPoints)
    {
        laDesc.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Result_LevelUp_Info, level, getSkillPoints);
    }

    public override void Init(DelegateObjectFunc completeFunc_ = null)
    {
        base.Init(completeFunc_);
    }

    protected override void EventCB(object arg)
    {
        effectGenerator.Generator();
    }

    protected override void CompleteCB(object arg)
    {
        // Completion is not forwarded here; BN_Close calls CompleteFunc after the extra wait.
        TimeCallBackMgr.Instance.setProcess(endTime, EndTimeCB, null, null);
    }

    void EndTimeCB(object arg)
    {
        BN_Close();
    }

    void BN_Close()
    {
        effectGenerator.Destory();
        
        if (gameObject.activeInHierarchy) gameObject.SetActive(false);
        CompleteFunc(null);
    }
}
