/// <summary>
/// Tutorial step that, when the story mode screen exists, centers its map on a map built from the
/// data's message, using scene 1.
/// </summary>
public class TOProductionStoryMapScrollCenterOn : TutorialProcess<TOProductionData>
{
   public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
    	if(UI_StoryMode.root != null)
    	{
			UI_StoryMode.root.CenterOn(new NGCMap(data_.message), DefineNGCGamePlay.SCENE_ID.SCENE_1);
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
