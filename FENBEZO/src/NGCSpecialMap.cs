/*
 * A special map whose settings row is found by SubType. SetSpecialMapInfoByMap selects the info
 * row that matches a cleared story map, and that row supplies the key count and the reward sets.
 * Rewards stay empty until an info row is bound.
 */
using SolriRel;

public class NGCSpecialMap : NGCMap
{
    private DBMapSpecial m_DBMapSpecial;
    /// <summary>
    /// Null until SetSpecialMapInfoByMap finds a match; UseKeyNumber reads it.
    /// </summary>
    private DBMapSpecialInfo m_DBMapSpecialInfo;

    public NGCSpecialMap(int nMapID)
        : base(nMapID)
    {
        this.m_DBMapSpecial = NGCDataMgr.Instance.DBNMapSpecialListB.Get(
            new DBMapSpecial(this.dbMap.SubType), new DBMapSpecialComparer());
    }

    public int TimeLimit
    {
        get { return this.dbMap.TimeLimit; }
    }

    public int UseKeyNumber
    {
        get { return this.m_DBMapSpecialInfo.UseKeyNumber; }
    }

    /// <summary>
    /// Binds the first info row whose StoryMapID equals mapID; when nothing matches, the previous
    /// binding stays and false is returned.
    /// </summary>
    public bool SetSpecialMapInfoByMap(int mapID)
    {
        foreach (DBMapSpecialInfo info in m_DBMapSpecial.dbMapSpecialInfoList)
        {
            if (info.StoryMapID == mapID)
            {
                this.m_DBMapSpecialInfo = info;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rewards come from the bound info row instead of the map row; the result is empty when no row
    /// is bound or the set is not found.
    /// </summary>
    public override void GetDropRewardSet(out DBRewardSetItem[] items)
    {
        items = null;
        if (this.m_DBMapSpecialInfo == null)
        {
            items = new DBRewardSetItem[] { };
            return;
        }

        DBRewardSet set = NGCDataMgr.Instance.DBNRewardSetDic.Get(this.m_DBMapSpecialInfo.DropRewardSetID);
        if (set == null)
        {
            items = new DBRewardSetItem[] { };
            return;
        }

        items = set.Items.ToArray();
    }

    public override void GetClearRewardSet(out DBRewardSetItem[] items)
    {
        if (this.m_DBMapSpecialInfo == null)
        {
            items = new DBRewardSetItem[] { };
            return;
        }

        DBRewardSet set = NGCDataMgr.Instance.DBNRewardSetDic.Get(this.m_DBMapSpecialInfo.ClearRewardSetID);
        items = null;
        if (set == null)
        {
            items = new DBRewardSetItem[] { };
            return;
        }

        items = set.Items.ToArray();
    }
}
