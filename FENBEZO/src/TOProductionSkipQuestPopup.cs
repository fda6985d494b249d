/// <summary>
/// Tutorial step that asks the UI manager to skip the quest popup on Enter; it reads none of its
/// data and undoes nothing on Exit.
/// </summary>
public class TOProductionSkipQuestPopup : TutorialProcess<TOProductionData>
{
   public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		TutorialMgr.Instance.UIMgr.SkipQuestPopup();
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    }
}
