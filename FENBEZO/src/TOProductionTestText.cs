/*
 * Tutorial step that types the data's literal text string into a text window. Enter gets the
 * window label for the data's type, size, visibility and rect. It then starts the scenario player
 * with the finish callback that matches the window type. Process advances the typing on each call,
 * and a left-button release skips it when skipping is enabled. Exit finishes the scenario and
 * hides the window if restore is set.
 */
using UnityEngine;

public class TOProductionTestText : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
    	UILabel uiLabel = TutorialMgr.Instance.UIMgr.GetTextWindowUILabel((int)data_.windowType, data_.fontSize, data_.visible, data_.rect);
    	
    	// Only these four window types start playback; any other type fetches the label but plays
    	// nothing.
    	if(data_.windowType == DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_InGAME)
    	{
			TutorialMgr.Instance.Scenario.playScenario(uiLabel, data_.textStr, data_.typingCntPerSec, TutorialMgr.Instance.UIMgr.finishTextWindow_Fixed);
		}
		else if(data_.windowType == DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_L)
    	{
			TutorialMgr.Instance.Scenario.playScenario(uiLabel, data_.textStr, data_.typingCntPerSec, TutorialMgr.Instance.UIMgr.finishTextWindow_Sliced_L);
		}
		else if(data_.windowType == DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_R)
    	{
			TutorialMgr.Instance.Scenario.playScenario(uiLabel, data_.textStr, data_.typingCntPerSec, TutorialMgr.Instance.UIMgr.finishTextWindow_Sliced_R);
		}
			else if(data_.windowType == DefineTutorial.TEXT_WINDOW_TYPE.SECNARIO_BASE_C)
    	{
			TutorialMgr.Instance.Scenario.playScenario(uiLabel, data_.textStr, data_.typingCntPerSec, TutorialMgr.Instance.UIMgr.finishTextWindow_Sliced_C);
		}
    	
    }
    
    public override bool Process(TOProductionData data_)
    {
    	TutorialMgr.Instance.Scenario.update();
    	
    	if(data_.skipEnabled && Input.GetMouseButtonUp(0))
    	{
    		TutorialMgr.Instance.Scenario.skip();
		}

		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    	TutorialMgr.Instance.Scenario.finish();
    	
    	if(data_.restore)
		{
	    	Restore(data_);
	    }
	}

	public override void Restore(TOProductionData data_)
	{
    	// Asks for the same type, size and rect with visible set to false.
    	UILabel uiLabel = TutorialMgr.Instance.UIMgr.GetTextWindowUILabel((int)data_.windowType, data_.fontSize, false, data_.rect);
	}
}
