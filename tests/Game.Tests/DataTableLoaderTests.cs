using System.Collections.Generic;
using UnityEngine;
using Xunit;

// NGCDataMgr.Load: a data prefab lists (data type, GameObject) pairs in ComNGCDBSystemUnitCollect;
// each type's registered loader reads the rows from the component on that GameObject into its
// table, which the game then reads by key (e.g. DBNRewardSetDic.Get(rewardSetID)).
public class DataTableLoaderTests
{
    [Fact]
    public void Load_FillsRewardSetTableFromComponent_ReadBackByID()
    {
        if (!NGCDataMgr.Instance.IsInit)
        {
            NGCDataMgr.Instance.Initialize();
        }

        DBRewardSet first = new DBRewardSet();
        first.ID = 1001;
        DBRewardSetItem item = new DBRewardSetItem();
        item.ItemID = 77;
        first.Items.Add(item);
        DBRewardSet second = new DBRewardSet();
        second.ID = 1002;

        GameObject rewardGO = new GameObject("RewardSet");
        ComDBRewardSet comRewardSet = rewardGO.AddComponent<ComDBRewardSet>();
        comRewardSet.dataInfoList.Add(first);
        comRewardSet.dataInfoList.Add(second);

        GameObject collectGO = new GameObject("SystemData");
        ComNGCDBSystemUnitCollect collect = collectGO.AddComponent<ComNGCDBSystemUnitCollect>();
        NGCDBSystemUnitCollectInfo info = new NGCDBSystemUnitCollectInfo();
        info.dataType = NGCDataMgr.DATA_TYPE._13000_RewardSet;
        info.dataGO = rewardGO;
        collect.dataList.Add(info);

        Assert.True(NGCDataMgr.Instance.Load(13000, collectGO));

        Assert.Same(first, NGCDataMgr.Instance.DBNRewardSetDic.Get(1001));
        Assert.Equal(77, NGCDataMgr.Instance.DBNRewardSetDic.Get(1001).Items[0].ItemID);
        Assert.Same(second, NGCDataMgr.Instance.DBNRewardSetDic.Get(1002));
        Assert.Null(NGCDataMgr.Instance.DBNRewardSetDic.Get(1003));
    }
}
