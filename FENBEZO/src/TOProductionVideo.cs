/// <summary>
/// Tutorial step that, for local videos, plays the data's movie with its skip setting and reports
/// completion through the tutorial manager's movie callback.
/// </summary>
public class TOProductionVideo : TutorialProcess<TOProductionData>
{
	public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
		if(data_.videoType == DefineVideo.TYPE.LOCAL)
		{
			BSUtilGamePlay.PlayMovieFromLocal(data_.video, data_.skipEnabled, TutorialMgr.Instance.movieComplete);
		}
		else if(data_.videoType == DefineVideo.TYPE.BY_DATA)
		{
		}
    }
    
    public override bool Process(TOProductionData data_)
    {
		return true;
	}
    
    public override void Exit(TOProductionData data_)
    {    
    }
}
