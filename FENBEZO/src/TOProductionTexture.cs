/*
 * Tutorial step that shows or hides a texture slot chosen by the data's pivot. When visible, it
 * loads the texture for the current language; when hidden, it drops the texture reference. It then
 * sets the slot's position and size from the data's rect. Exit with restore set drops the
 * reference and hides the slot.
 */
using UnityEngine;

public class TOProductionTexture : TutorialProcess<TOProductionData>
{
    public override void init(TOProductionData data_)
    {
    }
    
    public override void Enter(TOProductionData data_)
    {
    	if( TutorialMgr.Instance.UIMgr == null )
    		return;
    		
		UITexture t = TutorialMgr.Instance.UIMgr.GetTextureLayout(data_.texturePivot);

		// The name joins textStr and the language tag with an underscore; for example, "intro" and
		// tag "en" give "intro_en".
		if( data_.visible )
			TutorialMgr.Instance.UITextureLoader.SetTexture( string.Format("{0}_{1}", data_.textStr, NGCGameDocument.Instance.GetLangTagText()), t, null);
		else
			TutorialMgr.Instance.UITextureLoader.Remove_UITexture_Reference(t);

		t.gameObject.SetActive( data_.visible );
		t.transform.localPosition = new Vector3(data_.rect.x, data_.rect.y, 0.0f);
		t.width = (int)data_.rect.width;
		t.height = (int)data_.rect.height;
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
		UITexture t = TutorialMgr.Instance.UIMgr.GetTextureLayout(data_.texturePivot);

		TutorialMgr.Instance.UITextureLoader.Remove_UITexture_Reference(t);
		t.gameObject.SetActive(false);
	}
}
