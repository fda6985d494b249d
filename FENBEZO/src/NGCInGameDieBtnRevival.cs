/*
 * Death-panel revival button that sends RMUIEDieRevival to TargetGO only when the panel's server
 * revival returns false.
 */
using UnityEngine;

public class NGCInGameDieBtnRevival : MonoBehaviour
{
    public GameObject TargetGO = null;
    public NGCUIInGamePanelDie DiePanel = null;

    void Awake()
    {
    }
	
	void SetTutorial()
	{
		DiePanel.SetTutorial();
	}

    void Btn_Revival()
    {
		if ( !DiePanel.RevivalProcessFromServer() ) {
    		TargetGO.SendMessage( "RMUIEDieRevival" );
		}
    }
}
