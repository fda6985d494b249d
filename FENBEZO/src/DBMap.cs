using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class DBMap
{
    /* 1. [DATA] ID, 2. [DATA] SubType, 3. [DATA] Theme, 4. [DATA] MapNo,
     * 5. [DATA] MapType, 6. [DATA] MapIconID, 7. [DATA] MapOrder, 8. [DATA] MapResID,
     * 9. [DATA] MapBGM, 10. [DATA] MapInfoRes, 11. [DATA] MapNameTextID, 12. [DATA] ReqLvMin,
     * 13. [DATA] ReqLvMax, 14. [DATA] ReqFameMin, 15. [DATA] ReqFameMax, 16. [DATA] ReqKeyType,
     * 17. [DATA] UseKeyNumber, 18. [DATA] TimeLimit, 19. [DATA] TimeMission1, 20. [DATA] TimeMission2,
     * 21. [DATA] TimeMission3, 22. [DATA] DropRewardSetID, 23. [DATA] ClearRewardSetID, 24. [DATA] ExpReward,
     * 25. [DATA] ReceiveType, 26. [DATA] ScenarioMode, 27. [DATA] WBMissionSuccessCnt
     */
    public int ID;
    public int SubType;
    public int Theme;
    public int MapNo;

    public DefineNGCGamePlay.MAP_TYPE MapType;
    public byte MapIconID;
    public int MapOrder;

    public string MapResID;
    public int MapBGM;
    public string MapInfoRes;

    public int MapNameTextID;

    public int ReqLvMin;
    public int ReqLvMax;
    public int ReqFameMin;
    public int ReqFameMax;

    public DefineNGCGamePlay.KEY_TYPE ReqKeyType;
    public int UseKeyNumber;

    public int TimeLimit;
    public int[] TimeMissions = new int[3];

    public int DropRewardSetID;
    public int ClearRewardSetID;
    public int EXPReward;

    public DefineNGCGamePlay.RECEIVE_TYPE ReceiveType;
    public bool ScenarioMode;

    public int WBMissionSuccessCnt;
    public int WBEnterAbleCnt;
    public int WBTotalTime;
    public int WBMonsterPK;
    public int WBLevel;

    public int PvPReSpawnTime;
    public int PvPAddReSpawnTime;
    public int MapDesTextID;

    public List<int> StoryBookIDs;

    public DBMap()
    {

    }

    public DBMap(int id)
    {
        this.ID = id;
    }
}

public class DBMapComparer : IComparer<DBMap>
{
    public int Compare(DBMap x, DBMap y)
    {
        if (x.ID > y.ID)
            return 1;

        else if (x.ID < y.ID)
            return -1;

        else
            return 0;
    }
}
