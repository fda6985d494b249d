/*
 * Fetches the list of enterable world boss rooms. The request sends the document's IsWorldBossNew
 * flag as "IsNew". On ErrorCode 0 each non-null entry is added as a room keyed by character UID,
 * then the rooms are sorted and positioned once and the room count is notified. A notice is shown
 * when no room was added and hidden otherwise, and a NewMissing reply also shows an end-of-raid
 * dialog.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebAPIWorldBossInfoVo
{
	public NGCWCFWebAPIWorldBossInfoVo() 
    { 
    }

    public int MapID { get; set; }

    public string CharacterUID { get; set; }

    public string CharacterName { get; set; }

    public long DeleteTime { get; set; }

    public int EntireRetainCount { get; set; }

    public int TryCount { get; set; }

    public int SuccessCount { get; set; }

    public string WorldBossUID { get; set; }

    public bool IsNew { get; set; }
}

[Serializable]
public class NGCWCFWebResultWorldBossMapList
{
    /// <summary>
    /// 웹서비스 성공 에러코드(0) 외 에러 코드
    /// </summary>
    public int ErrorCode { get; set; }

    public bool NewMissing { get; set; }

    public NGCWCFWebAPIWorldBossInfoVo[] WorldBossInfo { get; set; } 
}

public class NGCWCFWebWorldBossMapList : FLWCFWeb
{
    public NGCWCFWebWorldBossMapList()
	{
	}

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
        form.Add("IsNew", NGCGameDocument.Instance.IsWorldBossNew);

        return true;
	}

	protected override void OnSuccess(string resultText)
	{
        NGCWCFWebResultWorldBossMapList resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultWorldBossMapList>.GetData(resultText, ref resultData))
        {
            if (0 == resultData.ErrorCode)
		    {
                NGCWCFWebAPIWorldBossInfoVo[] worldBosses = resultData.WorldBossInfo;
                // addedRoomCount counts only non-null entries, so an array of nulls still counts
                // as empty. For example, [null, room] gives 1 and hides the notice.
                int addedRoomCount = 0;

                if (null != worldBosses)
                {
                    for (int i = 0; i < worldBosses.Length; ++i)
                    {
                        if(null != worldBosses[i])
                        {
                            UIWorldBossMode.root.WMMain.AddEnterableRoom(worldBosses[i].CharacterUID, worldBosses[i]);
                            ++addedRoomCount;
                        }
                    }
                }

                // Sorting and count notification run even for a null or empty list, so the room UI
                // is refreshed on every successful reply.
                UIWorldBossMode.root.WMMain.SortAndAdjustElementPosition();
                UIWorldBossMode.root.WMMain.NotifyRoomCount();

                if (addedRoomCount <= 0)
                {
                    UIWorldBossMode.root.WMMain.EnableNotice();
                }
                else
                {
                    UIWorldBossMode.root.WMMain.DisableNotice();
                }

                // NewMissing is checked separately from the room list, so the dialog can appear
                // whether or not any rooms were added.
                if (resultData.NewMissing)
                {
                    BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.NewPush_EndRaid, BSModalDlgMgr.TYPE.OK);
                }
		    }
		    else
		    {
			    NGCErrorCodeMgr.Instance.Process(resultData.ErrorCode, this);
		    }
        }
	    else
	    {
		    NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.WEB_JSON_PARSING_ERROR, this);
	    }
	}

	protected override void OnFail(string err)
	{
	}
}
