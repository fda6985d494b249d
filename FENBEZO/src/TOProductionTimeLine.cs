/// <summary>
/// Tutorial step that plays the timeline named by the data's message and reports completion to the
/// tutorial manager; Exit stops it whatever the restore flag.
/// </summary>
public class TOProductionTimeLine : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		TutorialMgr.Instance.UIMgr.TimeLinePlay(data_.message, TutorialMgr.Instance.completeTimeLineFunc);
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    	TutorialMgr.Instance.UIMgr.TimeLineStop();
    }
}
