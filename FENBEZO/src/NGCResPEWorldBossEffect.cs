/*
 * Loads every effect prefab the world-boss battle uses: first the character's effect names, then
 * each distinct effect listed in the FLComObjectResource of every loaded boss prefab. It reads the
 * CHARACTER and MONSTER elements of the same NGCResPSWorldBoss, so the monster element must finish
 * downloading before this Download runs. Each loaded prefab is kept by name in dataList, which
 * GetAsset and the Sound element read, and is registered once with the owning process set. Loading
 * stops at the first error NGCResMgr reports, with a suffix added to its message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEWorldBossEffect : NGCResProcElem
{
    /// <summary>
    /// Prefabs keyed by effect name; the Sound element walks these values to find each effect's
    /// sound ID.
    /// </summary>
    private Dictionary<string, GameObject> dataList = new Dictionary<string, GameObject>();

    public NGCResPEWorldBossEffect(NGCResMgr.PROC_ELEM_TYPE elemType)
        : base(elemType)
    {
    }

    public Dictionary<string, GameObject> DataList
    {
        get { return dataList; }
    }

    /// <summary>
    /// Returns true when the prefab is stored under a new name, and also when asset is null.
    /// Returns false when the asset has no reference or the name is already stored, so the caller
    /// skips registering it a second time.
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

    /// <summary>
    /// Unknown names give null rather than throwing.
    /// </summary>
    public override Object GetAsset(string name)
    {
        if (dataList.ContainsKey(name))
            return dataList[name];
        return null;
    }

    public override IEnumerator Download()
    {
        SetProgress(0.0f);

        // The casts assume the owning set is an NGCResPSWorldBoss whose CHARACTER and MONSTER
        // elements have these classes; any other class throws InvalidCastException.
        NGCResPSWorldBoss psWorldBoss = (NGCResPSWorldBoss)m_ProcSet;
        NGCResPECharacter peCha = (NGCResPECharacter)psWorldBoss.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
        NGCResPEWorldBossMonster peMon = (NGCResPEWorldBossMonster)psWorldBoss.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER);

        if (null != NGCUIInGameLoadingMgr.root)
        {
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.FX);
        }

        // Holds distinct effect names across all boss prefabs, so an effect shared by two bosses
        // loads only once.
        List<string> monsterEffectNameList = new List<string>();

        foreach(var monGO in peMon.DataList.Values)
        {
            FLComObjectResource obRes = monGO.GetComponent<FLComObjectResource>();

            foreach(FLEffectResourceInfo resInfo in obRes.effectResource.list)
            {
                if(monsterEffectNameList.Contains(resInfo.effectName) == false)
                {
                    monsterEffectNameList.Add(resInfo.effectName);
                }
            }
        }

        // fx 리스트는 FLEffectMgr에 만들어져 있음; 진행률은 실제로 로드할 이름 수로 계산
        int totalCnt = (monsterEffectNameList.Count + peCha.ChaResourceInfo.effectNameList.Count);
        int curCnt = 0;
        for(int i=0;i<peCha.ChaResourceInfo.effectNameList.Count;i++)
        {
            string name = peCha.ChaResourceInfo.effectNameList[i];
            // Waits for the shared loader. Failures come back through NGCResMgr.Instance.error
            // rather than as exceptions, so the error is checked after every load.
            yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name));
            if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
            {
                NGCResMgr.Instance.error += " in NGCResPEInGameEffect";
                yield break;
            }
            // The loaded prefab is then fetched from FLResourceMgr by asset type and name.
            FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, name);
            if (Add(name, asset))
                m_ProcSet.AddAsset(asset);

            curCnt++;
            // Progress moves one step per loaded name; with totalCnt 10, the fourth load sets 0.4.
            SetProgress((float)curCnt / (float)totalCnt);
        }

        foreach(string name in monsterEffectNameList)
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name));
            if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
            {
                NGCResMgr.Instance.error += " in NGCResPEInGameEffect";
                yield break;
            }
            FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, name);
            if (Add(name, asset))
                m_ProcSet.AddAsset(asset);

            curCnt++;
            SetProgress((float)curCnt / (float)totalCnt);
        }

        // Forces completion even when both name lists are empty.
        SetProgress(1.0f);
    }

    /// <summary>
    /// Empties only this element's name map; it does not touch what was registered with m_ProcSet.
    /// </summary>
    public override void Clear()
    {
        dataList.Clear();
    }
}
