/// <summary>
/// Tutorial step that sets the background mask to the data's visible flag on Enter; Exit hides the
/// mask again only when restore is set.
/// </summary>
public class TOProductionScreenMask : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		TutorialMgr.Instance.UIMgr.BGMask(data_.visible);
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
		// Always hides the mask, whatever the visible flag was.
		TutorialMgr.Instance.UIMgr.BGMask(false);
	}   
}
