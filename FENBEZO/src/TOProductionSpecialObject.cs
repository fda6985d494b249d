/*
 * Tutorial step that lifts a UI object out for highlighting and masks everything beyond its screen
 * rect; Exit hands the object back and removes that outer mask.
 */
using UnityEngine;

public class TOProductionSpecialObject : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		Rect pos = new Rect();
    	// The ref arguments write uiObject and uiMask back into the data, so Exit can restore the
    	// same object.
    	TutorialMgr.Instance.UIMgr.SetSpecialObject(data_.uiPath, ref data_.uiObject, ref pos, ref data_.uiMask);

        data_.uiMask.SetActive(data_.visible);
        
		TutorialMgr.Instance.UIMgr.MaskBeyondTheRectActive(true);
		TutorialMgr.Instance.UIMgr.SetRectMaskBeyondTheRect(pos, 1.0f);
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    	TutorialMgr.Instance.UIMgr.RestoreSpecialObject(data_.uiPath, data_.uiObject);
		
		TutorialMgr.Instance.UIMgr.MaskBeyondTheRectActive(false);
	}
}
