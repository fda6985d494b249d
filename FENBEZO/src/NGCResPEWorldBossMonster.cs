/*
 * Loads one prefab per distinct boss type in the world-boss spawn table. Download reduces the
 * spawn rows to distinct MONSTER_TYPE values and maps each one to a resource name through
 * DBMonsterResDic. It then loads each name after adjusting it with GetResStringByQuality. Loaded
 * prefabs are kept in dataList, which the Effect and Sound elements read. Any lookup, load or add
 * failure writes NGCResMgr.Instance.error and stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEWorldBossMonster : NGCResProcElem
{
    /// <summary>
    /// Keyed by the quality-adjusted name from GetResStringByQuality, not by the raw RES_NAME.
    /// </summary>
    private Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();

    public NGCResPEWorldBossMonster(NGCResMgr.PROC_ELEM_TYPE elemType)
        : base(elemType)
    {
    }

    public Dictionary<string, GameObject> DataList
    {
        get { return dataList; }
    }

    /// <summary>
    /// Returns true for a new name or a null asset. Returns false when the asset has no reference
    /// or the name is already stored.
    /// </summary>
    bool Add(string name, FLAssetBundleInfo asset)
    {
        if (asset == null)
            return true;

        if (asset.GetRef() != null)
        {
            if (dataList.ContainsKey(name) == false)
            {
                dataList.Add(name, asset.GetRef() as GameObject);
                return true;
            }
        }
        return false;
    }

    public override Object GetAsset(string name)
    {
        if (dataList.ContainsKey(name))
            return dataList[name];

        return null;
    }

    public override IEnumerator Download()
    {
        SetProgress(0.0f);

        if (null != NGCUIInGameLoadingMgr.root)
        {
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MONSETER);
        }

        NGCResPSWorldBoss psWorldBoss = (NGCResPSWorldBoss)m_ProcSet;

        // Several spawn rows can share a MONSTER_PK, for example one boss at two levels; the list
        // keeps a single entry, so that boss's prefab loads once.
        List<DefineGamePlay.MONSTER_TYPE> monTypeList = new List<DefineGamePlay.MONSTER_TYPE>();
        foreach (var item in NGCDataMgr.Instance.DBWorldBossSpawnDic.Dic)
        {
            NGCDBWorldBossSpawn dbWBSpawn = item.Value;

            DefineGamePlay.MONSTER_TYPE monType = (DefineGamePlay.MONSTER_TYPE)dbWBSpawn.MONSTER_PK;

            if(!monTypeList.Contains(monType))
            {
                monTypeList.Add(monType);
            }
        }

        List<string> monsterResList = new List<string>();
        foreach (DefineGamePlay.MONSTER_TYPE monType in monTypeList)
        {
            NGCDBMonsterRes res = NGCDataMgr.Instance.DBMonsterResDic.Get((int)monType);
            // A type with no resource row aborts the whole element before any prefab is loaded.
            if (null == res)
            {
                NGCResMgr.Instance.error = "not found resource name for monster : " + monType.ToString();
                yield break;
            }

            monsterResList.Add(res.RES_NAME);
        }

        int totalCnt = monsterResList.Count;
        int curCnt = 0;
        for(int i=0; i<monsterResList.Count; i++)
        {
            string name = NGCResMgr.Instance.GetResStringByQuality(monsterResList[i]);

            yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.MONSTER, FL_ASSET_TYPE.PREFAB, name));
            if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
            {
                yield break;
            }
            FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
            // Unlike in Effect and Sound, a refused add is a hard error here, for example when two
            // types resolve to the same adjusted name.
            if (false == Add(name, asset))
            {
                NGCResMgr.Instance.error = "fail to add monster : " + name + " in NGCResPEWorldBossMonster";
                yield break;
            }
            m_ProcSet.AddAsset(asset);
            curCnt++;
            // With three bosses, progress goes 0.33, 0.67, then 1.0.
            SetProgress((float)curCnt / (float)totalCnt);
        }

        // Also covers an empty spawn table, where the loop never runs.
        SetProgress(1.0f);
        
    }

    public override void Clear()
    {
        dataList.Clear();
    }
}
