/*
 * Holds runtime state for one map: its table row, open flag, star count and the IDs of maps that
 * clearing it unlocks. The constructor looks up the map row, its open-list row, and the first
 * stage of the story chapter with the same SubType, which is used for StageNo. SetStarCount
 * records stars, updates NGCMapMgr's last cleared story map, and opens the next maps. The reward
 * getters turn reward-set IDs into arrays and never return null.
 */
using SolriRel;

public class NGCMap
{
    protected DBMap dbMap;
    protected bool isOpen = false;      // 오픈여부
    protected int nStarCount = 0;       // 스타획득수

    protected int[] listNextOpen;

    /// <summary>
    /// MapOrder of stage 1 of the story chapter with this map's SubType; it stays 0 if that map is
    /// not found.
    /// </summary>
    protected int standardMapOrder; // 맵 오더 : 스토리 맵 1스테이지(1-1 / World-1-1-1) 값 저장

    // 맵정보만으로 초기화 
    public NGCMap(int nMapID)
    {
        // This local search key hides the field and is reused for the second lookup.
        DBMap dbMap = new DBMap();
        dbMap.ID = nMapID;

        this.dbMap = NGCDataMgr.Instance.DBNMapListB.Get(dbMap, new DBMapComparer());

        DBMapOpen dbMapOpen = new DBMapOpen();
        dbMapOpen.MapID = nMapID;

        DBMapOpen db = NGCDataMgr.Instance.DBNMapOpenListB.Get(dbMapOpen, new DBMapOpenComparer());
        // The same key is changed to stage 1 of this chapter, found by SubType.
        dbMap.ID = DefineNGCGamePlay.GetStoryMapID(this.dbMap.SubType, 1, 1);
        DBMap tmp = NGCDataMgr.Instance.DBNMapListB.Get(dbMap, new DBMapComparer());

        if (tmp != null)
        {
            standardMapOrder = tmp.MapOrder;
        }

        if (db != null)
        {
            // Stays null when there is no open row; SetStarCount then opens nothing.
            listNextOpen = db.ListOpenID.ToArray();
        }
    }

    public int StarCount
    {
        get { return nStarCount; }
    }

    ////////////////////////////////////////////////////////
    // 출력할 스테이지 이름
    ////////////////////////////////////////////////////////

    // [유형] : 스토리 | 특수 | 월드 | 튜토리얼
    public DefineNGCGamePlay.MAP_TYPE MapType
    {
        get { return this.dbMap.MapType; }
    }

    // [현재맵에서 스토리맵1스테이지이름]
    public int StageNo
    {
        // One-based stage number within the chapter: MapOrder 12 with a stage 1 order of 10 gives
        // 3.
        get { return this.dbMap.MapOrder + 1 - this.standardMapOrder; }
    }

    // 맵순서
    public int MapOrder
    {
        get { return this.dbMap.MapOrder; }
    }

    // [13] Map 번호
    public int MapNo
    {
        get { return this.dbMap.MapNo; }
    }

    // [13] 테마 ID
    public int ThemeID
    {
        get { return this.dbMap.Theme; }
    }

    // [16] 서브타입
    public int SubType
    {
        get { return this.dbMap.SubType; }
    }

    // [17] 맵ID
    public int MapID
    {
        get { return this.dbMap.ID; }
    }

    // [18] Map오픈여부
    public bool IsOpen
    {
        set { this.isOpen = value; }
        get { return this.isOpen; }
    }

    public byte MapIconID
    {
        get { return this.dbMap.MapIconID; }
    }

    public string MapResID
    {
        get { return this.dbMap.MapResID; }
    }

    public DBMap DBMap
    {
        get
        {
            return this.dbMap;
        }
    }

    //맵 이름 텍스트 코드
    public int MapNameTextID
    {
        get
        {
            return dbMap.MapNameTextID;
        }
    }

    // 클리어 별 갯수
    public void SetStarCount(int nStarCount, bool checkMapOpenAfterStageClear = true)
    {
        this.nStarCount = nStarCount;
        // Reset on every call, so afterwards it holds only a map this call newly opened, or null.
        NGCMapMgr.Instance.LastOpenMapAfterStageClear = null;
        //스토리 모드 상에서 마지막 클리어상태 설정.
        if (this.MapType == DefineNGCGamePlay.MAP_TYPE.STORY)
        {
            var lastClearMap = NGCMapMgr.Instance.GetLastClearMap();
            // Only advances when this map's order is at least the last cleared one, so replaying
            // an earlier stage leaves it alone.
            if (lastClearMap.MapOrder <= this.MapOrder)
            {
                NGCMapMgr.Instance.LastStoryModeClearMapID = this.MapID;
            }
        }

        if (listNextOpen != null)
        {
            int nOpenMap = 0;
            for (int i = 0; i < listNextOpen.Length; i++)
            {
                    NGCMap map = NGCMapMgr.Instance.GetMap(listNextOpen[i]);
                    // Maps that are already open are skipped, so they are not reported again as
                    // newly opened.
                    if (!map.IsOpen)
                    {
                        map.IsOpen = true;

                        nOpenMap++;
                        if (checkMapOpenAfterStageClear)
                        {
                            NGCMapMgr.Instance.LastOpenMapAfterStageClear = map;
                        }
                    }
            }
        }
    }

    public virtual void GetDropRewardSet(out DBRewardSetItem[] items)
    {
        DBRewardSet set = NGCDataMgr.Instance.DBNRewardSetDic.Get(this.dbMap.DropRewardSetID);
        // items is always assigned; an unknown reward set gives an empty array.
        items = null;
        if (set == null)
        {
            items = new DBRewardSetItem[] { };
            return;
        }

        items = set.Items.ToArray();
    }

    public virtual void GetClearRewardSet(out DBRewardSetItem[] items)
    {
        DBRewardSet set = NGCDataMgr.Instance.DBNRewardSetDic.Get(this.dbMap.ClearRewardSetID);
        items = null;
        if (set == null)
        {
            items = new DBRewardSetItem[] { };
            return;
        }

        items = set.Items.ToArray();
    }
}
