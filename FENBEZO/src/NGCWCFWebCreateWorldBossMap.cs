using UnityEngine;
using System;
using System.Collections.Generic;
using SolriRel;

[Serializable]
public class NGCWCFWebResultCreateWorldBossMap
{
    /// <summary>
    /// 웹서비스 성공 에러코드(0) 외 에러 코드
    /// </summary>
    public int ErrorCode { get; set; }

    /// <summary>
    /// 방 생성에 키를 쓰고 남은 월드보스 키
    /// </summary>
    public int WorldBossKey { get; set; }
}

/// <summary>
/// 월드보스 방을 생성한다. 생성 후 남은 키를 갱신하고 입장 가능한 방 목록을 다시 받아온다.
/// </summary>
public class NGCWCFWebCreateWorldBossMap : FLWCFWeb
{
    private int _mapID;

    public NGCWCFWebCreateWorldBossMap(int mapID)
    {
        _mapID = mapID;
    }

    protected override bool OnProcessFormData(Dictionary<string, object> form)
    {
        form.Add("MapID", _mapID);

        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCreateWorldBossMap resultData = null;
        if (NGCWCFWebResult<NGCWCFWebResultCreateWorldBossMap>.GetData(resultText, ref resultData))
        {
            if (0 == resultData.ErrorCode)
            {
                NGCCharacterMgr.Instance.WorldBossKey = resultData.WorldBossKey;
                LobbyMgr.root.UI_Main.UpdateWorldBossKey();

                UIWorldBossMode.root.WMMain.CloseMakePopup();

                UIWorldBossMode.root.WMMain.ClearEnterableRoom();
                UIWorldBossMode.root.WMMain.GatherEnterableRoomList();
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
