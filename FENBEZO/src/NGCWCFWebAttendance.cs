/*
 * Fetches the player's attendance record and then moves on toward the lobby. A NONE reply stores
 * the attendance data in NGCGameDocument. It then asks NGCStatisticsMgr to show the title screen
 * placement, with LoadLobbyScene as the callback, so the lobby load comes after that step.
 * LoadLobbyScene skips the load while the in-game tutorial check reports active. Server error
 * codes and unreadable replies are handed to NGCErrorCodeMgr.
 */
using System.Collections.Generic;

public class NGCWCFWebAPIAttendanceVo
{
	public NGCWCFWebAPIAttendanceVo()
	{
		
	}
	
	public int		AttendBoard			{ get; set; }
	public int		UserGradeType		{ get; set; }
	public int		AttendCount			{ get; set; }
	public int		GradeChange			{ get; set; }
	public int		AttendTime			{ get; set; }
	public int		ReturnCount			{ get; set; }
	public int		ModifyAttendBoard	{ get; set; }
	public int		ModifyAttendCount	{ get; set; }
	public bool		OldBoard			{ get; set; }
}

public class NGCWCFWebResultAttendance
{
	public NGCWCFWebResultAttendance()
	{		
	}
	
	public int ErrorCode { get; set; }
	public NGCWCFWebAPIAttendanceVo Attendance { get; set; }
}

public class NGCWCFWebAttendance : SolriRel.FLWCFWeb
{
    public NGCWCFWebAttendance()
    {
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
    	NGCWCFWebResultAttendance webResult = null;
    	
    	if(NGCWCFWebResult<NGCWCFWebResultAttendance>.GetData(resultText, ref webResult))
    	{
    		if(webResult.ErrorCode == (int)NGCErrorCodeMgr.DB_ERROR_CODE.NONE)
    		{
    			// Stored before the placement call, so the data is already in place when the
    			// callback loads the lobby.
    			NGCGameDocument.Instance.AttendanceData = webResult.Attendance;
    			NGCStatisticsMgr.Instance.ShowPlacement( DefineStatistics.Placement.TitleScreen, LoadLobbyScene );
    		}
    		else
    		{
    			NGCErrorCodeMgr.Instance.Process(webResult.ErrorCode, this);
    		}
    	}
    	else
    	{
    		NGCErrorCodeMgr.Instance.Process((int)NGCErrorCodeMgr.DB_ERROR_CODE.PARSE, this);		
    	}
    }
	
	private void LoadLobbyScene()
	{	
		if(!TutorialMgr.Instance.checkInGameTutorialActive())
        {
			// Loads the lobby resource set and passes ComNGCSceneLobby.LoadResultScene as the
			// handler for the load result.
			NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOBBY,
											ComNGCSceneLobby.LoadResultScene, 
											true,
											true);
		}
	}

    protected override void OnFail(string err)
    {
    }
}
