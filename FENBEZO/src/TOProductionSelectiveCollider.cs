/// <summary>
/// Tutorial step that switches the rectangle collider by the data's visible flag and places it at
/// the data's rect; Exit deactivates it when restore is set.
/// </summary>
public class TOProductionSelectiveCollider : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		TutorialMgr.Instance.UIMgr.RectColliderActive(data_.visible);
		TutorialMgr.Instance.UIMgr.SetRectCollider(data_.rect, 0.0f);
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
		// Only deactivates the collider; the rect set in Enter is left unchanged.
		TutorialMgr.Instance.UIMgr.RectColliderActive(false);
	}    
}
