/*
 * A lazily created singleton that holds every map built from the map table, keyed by ID, plus a
 * sublist of special maps. Initialize builds everything once, opens the configured first maps,
 * sets the default selection and opens the first special maps; Clear resets it so Initialize can
 * run again. It tracks the selected map, the selected story map, the last cleared story map and
 * the map opened by the last clear; NGCMap.SetStarCount writes the latter two back here. Stage
 * clears go through SetValueByStageClear.
 */
using System;
using System.Collections.Generic;

public class NGCMapMgr
{
    public enum MAP_HAPPEN_TYPE
    {
        FIRST_MAP = 0,
        MAP_SELECT = 1,
        MAP_ENTRY = 2,
        MAP_ENTRY_MAP_OPEN = 3,
    }

    private static volatile NGCMapMgr instance;

    private Dictionary<int, NGCMap> m_dicMap = new Dictionary<int, NGCMap>();
    private int m_nSelStoryMapID;
    /// <summary>
    /// Defaults to the first story map, so a selection exists before Initialize.
    /// </summary>
    private int m_nSelMapID = DefineNGCGamePlay.STORY_MAP_FIRST_ID;
    private bool m_IsReceiveWebClearMapList = false;
    private MAP_HAPPEN_TYPE m_MapHappenType;
    private bool isInit;

    private int m_nLastStoryModeClearMapID;
    private NGCMap m_LastOpenMapAfterStageClear;

    private NGCSpecialMapList m_SpecialMapList = new NGCSpecialMapList();


    //생성자1
    private NGCMapMgr()
    {
    }

    public static NGCMapMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new NGCMapMgr();
            }
            return instance;
        }
    }

    // 서버에서 FindMapInfoList를 수신했는지 여부
    public bool IsReceiveWebClearMapList
    {
        set { m_IsReceiveWebClearMapList = value; }
        get { return m_IsReceiveWebClearMapList; }
    }

    public int SelMapID
    {
        get { return m_nSelMapID; }
        // Story map IDs are also copied to m_nSelStoryMapID, so SelStoryMapID keeps the last story
        // selection when a non-story map is selected.
        set
        {
            m_nSelMapID = value;
            if (DefineNGCGamePlay.IS_STORY_MAP(m_nSelMapID))
            {
                m_nSelStoryMapID = m_nSelMapID;
            }
        }
    }

    public int SelStoryMapID
    {
        get { return m_nSelStoryMapID; }
    }

    // 맵을 열어준 방식
    public MAP_HAPPEN_TYPE MapHappenType
    {
        get { return m_MapHappenType; }
        set { m_MapHappenType = value; }
    }

    public bool IsInit
    {
        get { return isInit; }
    }

    public int LastStoryModeClearMapID
    {
        get { return m_nLastStoryModeClearMapID; }
        set { m_nLastStoryModeClearMapID = value; }
    }

    public NGCMap LastOpenMapAfterStageClear
    {
        get { return m_LastOpenMapAfterStageClear; }
        set { m_LastOpenMapAfterStageClear = value; }
    }

    public List<NGCSpecialMap > SpecialMapList
    {
        get { return this.m_SpecialMapList.DataList; }
    }

    public bool Initialize()
    {
        if (!isInit)
        {
            this.m_nLastStoryModeClearMapID = DefineNGCGamePlay.STORY_MAP_FIRST_ID;

            // Cleared before the rebuild; Dictionary.Add throws if the table holds the same ID
            // twice.
            m_dicMap.Clear();
            DBMap[] dbMap = NGCDataMgr.Instance.DBNMapListB.List.ToArray();
            for (int i = 0; i < dbMap.Length; i++)
            {
                NGCMap addMap = null;
                if (dbMap[i].MapType == DefineNGCGamePlay.MAP_TYPE.SPECAIL)
                {
                    addMap = new NGCSpecialMap(dbMap[i].ID);
                    // Special maps are the same instances in both the dictionary and the special
                    // list.
                    this.m_SpecialMapList.Add(addMap as NGCSpecialMap);
                }
                else
                {
                    addMap = new NGCMap(dbMap[i].ID);
                }

                m_dicMap.Add(dbMap[i].ID, addMap);
            }

            List<int> arFOpenMap = NGCDataMgr.Instance.DataVar.lobbyInfo.firstOpenMapList;
            foreach (int openMapId in arFOpenMap)
            {
                // A configured first-open map that is missing makes this return false with isInit
                // still false, so a later call rebuilds from scratch.
                if (!m_dicMap.ContainsKey(openMapId))
                {
                    return false;
                }

                m_dicMap[openMapId].IsOpen = true;
            }

            // Applies only if the selection was set to 0, since the field starts at the first
            // story map.
            if (m_nSelMapID == 0)
            {
                this.SelMapID = m_dicMap[DefineNGCGamePlay.STORY_MAP_FIRST_ID].DBMap.ID;
            }

            // Opens the first special maps in the order they were added, which is table order.
            m_SpecialMapList.Initialize();

            isInit = true;
        }

        return true;
    }

    public void SetValueByStageClear(int mapID)
    {
        if (DefineNGCGamePlay.IS_STORY_MAP(mapID))
        {
            // Copies the current selection, not mapID, into the story selection.
            m_nSelStoryMapID = m_nSelMapID;

            // Special map info is rebound only when the last cleared story map advanced.
            if (this.SetLastClearStoryMode(mapID))
            {
                this.m_SpecialMapList.SetSpecialMapInfoByMap(this.m_nLastStoryModeClearMapID);
            }
        }
    }

    public void SetSpecialMapInfo()
    {
        this.m_SpecialMapList.SetSpecialMapInfoByMap(this.m_nLastStoryModeClearMapID);
    }

    /**
     * 마지막에 클리어한 맵이, 현재 스토리모드 상에서 마지막 클리어 Map을 설정.
     */
    private bool SetLastClearStoryMode(int mapID)
    {
        NGCMap map = this.GetMap(mapID);
        NGCMap lastClearMap = this.GetLastClearMap();
        // Using >= means that replaying the current last cleared map still returns true.
        if (DefineNGCGamePlay.IS_STORY_MAP(mapID) && map.MapOrder >= lastClearMap.MapOrder)
        {
            m_nLastStoryModeClearMapID = mapID;
            return true;
        }

        return false;
    }

    // open된 스토리형 맵중에서, 마지막맵을 가져옴
    public NGCMap GetLastOpenStoryMap()
    {
        NGCMap rMap = null;

        // Keeps the open story map with the highest theme, then the highest MapNo within that
        // theme.
        foreach (NGCMap map in m_dicMap.Values)
        {
            if (map.MapType != DefineNGCGamePlay.MAP_TYPE.STORY) continue;
            if (!map.IsOpen) continue;

            if (rMap == null)
            {
                rMap = map;
            }
            else
            {
                // 테마와 맵번호로 비교
                if (rMap.ThemeID < map.ThemeID || (rMap.ThemeID == map.ThemeID && rMap.MapNo <= map.MapNo))
                {
                    rMap = map;
                }
            }
        }

        return rMap;
    }

    public NGCMap GetSelMap()
    {
        if (m_nSelMapID == 0)
        {
            SelMapID = DefineNGCGamePlay.STORY_MAP_FIRST_ID;
        }

        return GetMap(m_nSelMapID);
    }

    public NGCMap GetLastClearMap()
    {
        return GetMap(m_nLastStoryModeClearMapID);
    }

    public NGCMap GetSelStoryMap()
    {
        return GetMap(m_nSelStoryMapID);
    }

    /// <summary>
    /// Returns null for unknown IDs, so GetLastClearMap, GetSelMap and GetSelStoryMap can return
    /// null.
    /// </summary>
    public NGCMap GetMap(int nMapID)
    {
        if (m_dicMap.ContainsKey(nMapID))
        {
            return m_dicMap[nMapID];
        }

        return null;
    }

    /// <summary>
    /// Matches scenes by casting SubType to SCENE_ID; the result is not sorted.
    /// </summary>
    public NGCMap[] GetStoryMapList(DefineNGCGamePlay.SCENE_ID sceneID)
    {
        List<NGCMap> arMap = new List<NGCMap>();

        foreach (NGCMap map in m_dicMap.Values)
        {
            if (map.MapType != DefineNGCGamePlay.MAP_TYPE.STORY) continue;

            if (sceneID == (DefineNGCGamePlay.SCENE_ID)map.SubType)
            {
                arMap.Add(map);
            }
        }

        return arMap.ToArray();
    }

    /// <summary>
    /// Collects story maps with the same SubType, sorts them by MapOrder and returns the one after
    /// mapId_: with orders 10, 11 and 12, the map at 11 gives 12 and the map at 12 gives null.
    /// </summary>
    public NGCMap GetNextStoryMap(int mapId_)
    {
        NGCMap map_ = null;
        List<NGCMap> arMap = new List<NGCMap>();

        if (!m_dicMap.ContainsKey(mapId_))
            return null;

        int type_ = m_dicMap[mapId_].SubType;

        //스토리맵 골라냄
        foreach (NGCMap map in m_dicMap.Values)
        {
            if (map.MapType != DefineNGCGamePlay.MAP_TYPE.STORY) continue;

            if (type_ == map.SubType)
            {
                arMap.Add(map);
            }
        }

        NGCMap[] maps_ = arMap.ToArray();
        Array.Sort(maps_, new NGCMapOrderComparer());

        for (int i = 0; i < maps_.Length; i++)
        {
            if (maps_[i].MapID == mapId_)
            {
                if (i + 1 >= maps_.Length)
                {
                    map_ = null;
                    break;
                }

                map_ = maps_[i + 1];
                break;
            }
        }

        return map_;
    }

    public NGCMap GetTutorialMap()
    {
        foreach (NGCMap map in m_dicMap.Values)
        {
            if (map.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL)
                return map;
        }

        return null;
    }

    public NGCMap[] GetWorldBossMapList()
    {
        List<NGCMap> arMap = new List<NGCMap>();

        foreach (NGCMap map in m_dicMap.Values)
        {
            if (map.MapType == DefineNGCGamePlay.MAP_TYPE.WORLD)
            {
                arMap.Add(map);
            }
        }

        return arMap.ToArray();
    }

    // 삭제
    public void Clear()
    {
        // Does nothing if not initialized.
        if (!isInit)
            return;

        isInit = false;
        this.m_IsReceiveWebClearMapList = false;

        m_dicMap.Clear();
        // A new list replaces the old one, so a list returned earlier by SpecialMapList is no
        // longer updated; selections and clear IDs are left as they are.
        m_SpecialMapList = new NGCSpecialMapList();
    }
}
