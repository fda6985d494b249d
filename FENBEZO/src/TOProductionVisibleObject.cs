/*
 * Tutorial step that sets the UI object at the data's path active or inactive by the visible flag,
 * and deactivates it on Exit when restore is set.
 */
using UnityEngine;

public class TOProductionVisibleObject : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
    	GameObject obj = TutorialMgr.Instance.getUIObject(data_.uiPath);
    	
    	// A path that resolves to no object is ignored, here and in Restore.
    	if(obj != null)
    	{
    		obj.SetActive(data_.visible);
    	}
    	else
    	{
    	}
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
    	GameObject obj = TutorialMgr.Instance.getUIObject(data_.uiPath);

		if(obj != null)
		{
			obj.SetActive(false);
		}
	}          
}
