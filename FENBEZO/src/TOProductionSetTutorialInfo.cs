/*
 * Tutorial step that finds the UI object at the data's path on Enter and sends it the Unity
 * message SetTutorial; Exit undoes nothing.
 */
using UnityEngine;

public class TOProductionSetTutorialInfo : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		GameObject obj = TutorialMgr.Instance.getUIObject(data_.uiPath);
		obj.SendMessage("SetTutorial");
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    }
}
