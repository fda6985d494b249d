/*
 * An ordered list of special maps with no duplicate IDs, filled in table order by
 * NGCMapMgr.Initialize. Initialize opens the first specialMapOpenCnt entries, and
 * SetSpecialMapInfoByMap passes a cleared story map ID to each entry.
 */
using System.Collections.Generic;
using SolriRel;

public class NGCSpecialMapList
{
    private List<NGCSpecialMap> m_SpecialMapList = new List<NGCSpecialMap>();

    public NGCSpecialMapList()
    {
    }

    public List<NGCSpecialMap > DataList
    {
        get { return this.m_SpecialMapList; }
    }

    public void Initialize()
    {
        int maxCount = NGCDataMgr.Instance.DataVar.lobbyInfo.specialMapOpenCnt;
        // specialMapOpenCnt must not exceed the list size, or the indexing throws.
        for (int i = 0; i < maxCount; i++)
        {
            this.m_SpecialMapList[i].IsOpen = true;
        }
    }

    public bool Add(NGCSpecialMap specialMap)
    {
        // A map whose ID is already present is not added; the result is true in both cases.
        if (this.IsContain(specialMap))
        {
            return true;
        }

        this.m_SpecialMapList.Add(specialMap);

        return true;
    }

    private bool IsContain(NGCSpecialMap specialMap)
    {
        foreach (NGCSpecialMap map in m_SpecialMapList)
        {
            if (specialMap.MapID == map.MapID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first map with the given SubType, or null.
    /// </summary>
    public NGCSpecialMap Get(int subType)
    {
        foreach (NGCSpecialMap map in this.m_SpecialMapList)
        {
            if (map.SubType == subType)
            {
                return map;
            }
        }

        return null;
    }

    public void SetSpecialMapInfoByMap(int mapID)
    {
        foreach (NGCSpecialMap map in this.m_SpecialMapList)
        {
            map.SetSpecialMapInfoByMap(mapID);
        }
    }
}
