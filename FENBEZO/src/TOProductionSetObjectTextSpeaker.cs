/// <summary>
/// Tutorial step that passes the data's visible, position and active values to the UI manager's
/// object text speaker, and clears it on Exit when restore is set.
/// </summary>
public class TOProductionSetObjectTextSpeaker : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		TutorialMgr.Instance.UIMgr.SetObjectTextSpeaker(data_.visible, data_.position, data_.active);
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    	if(data_.restore)
		{
	    	Restore(data_);
	    }
	}
	
  	public override void Restore(TOProductionData data_)
 	{
		// Keeps the same position but forces both flags to false.
		TutorialMgr.Instance.UIMgr.SetObjectTextSpeaker(false, data_.position, false);
	}   
}
