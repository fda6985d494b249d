/*
 * Fetches who has joined a world boss and fills the join popup. The request sends the character
 * UID and world boss UID. The map ID given at construction is not sent but is stamped onto each
 * returned join entry. On ErrorCode 0 each non-null entry is added to the popup keyed by character
 * name, positions are adjusted once after the loop, and the join count and the popup are updated.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebAPIWorldBossJoinInfoVo
{
	public NGCWCFWebAPIWorldBossJoinInfoVo() 
    { 
    }

    public string CharacterName { get; set; }

    public string Comment { get; set; }

    public int GuildSymbol { get; set; }

    public int TryCount { get; set; }

    public int MapID { get; set; }
}

[Serializable]
public class NGCWCFWebResultWorldBossJoinList
{
    /// <summary>
    /// 웹서비스 성공 에러코드(0) 외 에러 코드
    /// </summary>
    public int ErrorCode { get; set; }

    public int FriendCount { get; set; }

    public NGCWCFWebAPIWorldBossJoinInfoVo[] JoinInfo { get; set; }
}

public class NGCWCFWebWorldBossJoinList : FLWCFWeb
{
    private string _characterUID;
    private string _worldBossUID;
    private int _mapID;

    public NGCWCFWebWorldBossJoinList(string characterUID, string worldBossUID, int mapID)
    {
        _characterUID = characterUID;
        _worldBossUID = worldBossUID;
        _mapID = mapID;
    }

	protected override bool OnProcessFormData(Dictionary<string, object> form)
	{
        form.Add("CharacterUID", _characterUID);
        form.Add("WorldBossUID", _worldBossUID);

        return true;
	}

	protected override void OnSuccess(string resultText)
	{
        NGCWCFWebResultWorldBossJoinList resultData = null;
        if(NGCWCFWebResult<NGCWCFWebResultWorldBossJoinList>.GetData(resultText, ref resultData))
        {
            if (0 == resultData.ErrorCode)
		    {
                NGCWCFWebAPIWorldBossJoinInfoVo[] joinInfos = resultData.JoinInfo;
                // An empty or null list skips adding entries and repositioning, but the count is
                // still applied and the popup still shown.
                if (null != joinInfos && joinInfos.Length > 0)
                {
                    for (int i = 0; i < joinInfos.Length; ++i)
                    {
                        if (null != joinInfos[i])
                        {
                            joinInfos[i].MapID = _mapID;
                            UIWorldBossMode.root.WMMain.WBJoinPopup.AddJoin(joinInfos[i].CharacterName, joinInfos[i]);
                        }
                    }

                    UIWorldBossMode.root.WMMain.WBJoinPopup.AdjustElementPosition();
                }

                // The first argument is the array length, which includes any null entries, and the
                // second is FriendCount plus one. For example, 3 entries with FriendCount 4 gives
                // 3 and 5.
                UIWorldBossMode.root.WMMain.WBJoinPopup.ApplyJoinCount(null != joinInfos ? joinInfos.Length : 0, resultData.FriendCount + 1);
                UIWorldBossMode.root.WMMain.WBJoinPopup.EnablePopup();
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
