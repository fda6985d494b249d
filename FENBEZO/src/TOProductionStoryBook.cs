/*
 * Tutorial step that opens the story book panel for one entry of the selected map's story book
 * list, and sends STORYBOOK_COMPLETE when the panel finishes.
 */
using System.Collections.Generic;

public class TOProductionStoryBook : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
    	List<int> storyBookIDs = NGCMapMgr.Instance.GetSelMap().DBMap.StoryBookIDs;
    	
    	// textID indexes the list, so Count must be at least textID+1; for example, textID 2 needs
    	// three entries.
    	if(storyBookIDs != null && storyBookIDs.Count >= data_.textID+1)
    	{
			BSModalDlgMgr.root.storyBookPanel.Startup(storyBookIDs[data_.textID], FinishFunc);
		}
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    }
    
    void FinishFunc() {
        TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.STORYBOOK_COMPLETE, 0);
    }
}
