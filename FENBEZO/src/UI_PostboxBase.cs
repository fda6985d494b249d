/*
 * Header panel of the postbox. It shows the server mail count against the maximum, an empty-box
 * label while no mail is held and the keep-period warning, and it closes the postbox on exit.
 */
using UnityEngine;

public class UI_PostboxBase : UI_BaseEntity {
	public UILabel labelCount;
	public UILabel labelEmpty;
	public UILabel labelWarningKeepPost;

	public override void init()
	{
		base.init();

		Tag = "UI_PostboxBase";
	}

	public override void update()
	{
		labelCount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PostBox_KeepCount, UI_Postbox.Instance.MyMailCntFromServer, UI_Postbox.MAX_MAIL_COUNT);
		
		if(UI_Postbox.Instance.RecvMailCnt > 0)
		{
			labelEmpty.gameObject.SetActive(false);
		}
		else
		{
			labelEmpty.gameObject.SetActive(true);
		}

		labelWarningKeepPost.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PostBox_KeepDay);

		base.update();
	}
	
	#region connect to scene buttons

	void exitButton()
	{
		// Resets the lobby character camera before the postbox hides.
		ComNGCSceneLobby.root.chaRootWithUIGO.resetCharModelCamera();
		UI_Postbox.Instance.exitButton();
	}

	void helpButton()
	{
    }
    #endregion
}
