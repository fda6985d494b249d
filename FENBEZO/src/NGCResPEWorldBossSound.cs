/*
 * Loads every audio clip the world-boss battle needs and keeps each one by name for GetAsset.
 * Download builds three name lists, each without repeats: the map BGM plus the sounds of loaded
 * effect prefabs; the sounds named by boss prefabs plus each spawned boss's BGM; and the
 * character's own sound list. It reads the character, monster and effect elements of the same set,
 * so those must finish first. It loads the character list, then the monster list, then the rest,
 * sharing one progress count and stopping at the first error. It also stores the map's BGM ID on
 * NGCInGameWorldBossModeMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEWorldBossSound : NGCResProcElem
{
    /// <summary>
    /// Holds one clip per resource name, even when several lists name the same clip.
    /// </summary>
    private Dictionary<string,AudioClip> dataList = new Dictionary<string, AudioClip>();

    public NGCResPEWorldBossSound(NGCResMgr.PROC_ELEM_TYPE elemType)
        : base(elemType)
    {
    }

    public Dictionary<string, AudioClip> DataList
    {
        get { return dataList; }
    }

    /// <summary>
    /// A name already loaded from an earlier list returns false, so the caller still calls Load for
    /// it but does not register it twice.
    /// </summary>
    bool Add(string name, FLAssetBundleInfo asset)
    {
        if (asset == null)
            return true;

        if (asset.GetRef() != null)
        {
            if (dataList.ContainsKey(name) == false)
            {
                dataList.Add(name, asset.GetRef() as AudioClip);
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
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SOUND);
        }

        NGCResPSWorldBoss psWorldBoss = (NGCResPSWorldBoss)m_ProcSet;
        NGCResPECharacter peCha = (NGCResPECharacter)psWorldBoss.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
        NGCResPEWorldBossMonster peMon = (NGCResPEWorldBossMonster)psWorldBoss.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER);
        // Unlike the casts above, as yields null for an element of a different class.
        NGCResPEWorldBossEffect peEffect = m_ProcSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.EFFECT) as NGCResPEWorldBossEffect;

        List<string> exceptMapSoundNameList = new List<string>();

        // A DBMap with only ID set serves as the search key into DBNMapListB, compared by
        // DBMapComparer.
        DBMap searchMap = new DBMap();
        searchMap.ID = NGCInGameWorldBossModeMgr.Instance.GetMapID();
        DBMap dbMap = NGCDataMgr.Instance.DBNMapListB.Get(searchMap, new DBMapComparer());

        // With no matching map, no BGM ID is stored and no map sounds are added.
        if (dbMap != null)
        {
            NGCInGameWorldBossModeMgr.Instance.BGMSoundID = dbMap.MapBGM;
            // One sound ID can map to several DBSoundData rows; each row's resource name is added
            // only once.
            List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(NGCInGameWorldBossModeMgr.Instance.BGMSoundID);
            foreach (DBSoundData sData in soundDatas)
            {
                if (!exceptMapSoundNameList.Contains(sData.m_ResourceName))
                    exceptMapSoundNameList.Add(sData.m_ResourceName);
            }
        }

        foreach (GameObject fxPrefab in peEffect.DataList.Values)
        {
            FLComEffectProcessNor comFX = fxPrefab.GetComponent<FLComEffectProcessNor>();
            // Prefabs without FLComEffectProcessNor, or with a soundID of 0 or below, add nothing.
            if (comFX != null)
            {
                if (comFX.soundID > 0)
                {
                    List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(comFX.soundID);
                    foreach (DBSoundData sData in soundDatas)
                    {
                        if (!exceptMapSoundNameList.Contains(sData.m_ResourceName))
                            exceptMapSoundNameList.Add(sData.m_ResourceName);
                    }
                }
            }
        }

        // monster sound 추가

        List<string> monsterSoundNameList = new List<string>();
        foreach(var monGO in peMon.DataList.Values)
        {
            FLComObjectResource obRes = monGO.GetComponent<FLComObjectResource>();

            foreach(string name in obRes.soundResource.list)
            {
                if(monsterSoundNameList.Contains(name) == false)
                {
                    monsterSoundNameList.Add(name);
                }
            }
        }
        // Bosses are matched on both MONSTER_PK and LEVEL, so the same boss at two levels can
        // bring two BGM IDs.
        foreach (var item in NGCDataMgr.Instance.DBWorldBossSpawnDic.Dic)
        {
            NGCDBWorldBossSpawn dbWBSpawn = item.Value;

            NGCDBMonster searchMonster = new NGCDBMonster();
            searchMonster.MONSTER_PK = dbWBSpawn.MONSTER_PK;
            searchMonster.LEVEL = dbWBSpawn.LEVEL;

            NGCDBMonster findDBMon = NGCDataMgr.Instance.DBMonsterListB.Get(searchMonster, new NGCDBMonsterComparer());

            if (findDBMon != null)
            {
                if (findDBMon.MONSTER_BGM_ID > 0)
                {
                    List<DBSoundData> soundDatas = GameSoundDataMgr.Instance.GetGameSoundDataList(findDBMon.MONSTER_BGM_ID);
                    foreach (DBSoundData sData in soundDatas)
                    {
                        if (!monsterSoundNameList.Contains(sData.m_ResourceName))
                        {
                            monsterSoundNameList.Add(sData.m_ResourceName);
                        }
                    }
                }
            }
        }

        // Example: 2 character names, 3 monster names and 5 other names give 10, and progress
        // reaches 0.2 after the character loop.
        int totalCnt = exceptMapSoundNameList.Count + peCha.ChaResourceInfo.soundNameList.Count + monsterSoundNameList.Count;
        int curCnt = 0;
        // The character names are not deduplicated here; a repeated name is loaded again, and Add
        // refuses the second copy.
        foreach (string name in peCha.ChaResourceInfo.soundNameList)
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name));
            if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
            {
                NGCResMgr.Instance.error += " in NGCResPEInGameSound";
                yield break;
            }
            FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.AUDIO_CLIP, name);
            if (Add(name, asset))
                m_ProcSet.AddAsset(asset);

            curCnt++;
            SetProgress((float)curCnt / (float)totalCnt);
        }

        foreach (string name in monsterSoundNameList)
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name));
            if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
            {
                NGCResMgr.Instance.error += " in NGCResPEInGameSound";
                yield break;
            }

            FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.AUDIO_CLIP, name);
            if (Add(name, asset))
                m_ProcSet.AddAsset(asset);

            curCnt++;
            SetProgress((float)curCnt / (float)totalCnt);
        }

        foreach (string name in exceptMapSoundNameList)
        {
            yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.SOUND, FL_ASSET_TYPE.AUDIO_CLIP, name));
            if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
            {
                NGCResMgr.Instance.error += " in NGCResPEInGameSound";
                yield break;
            }
            FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.AUDIO_CLIP, name);
            if (Add(name, asset))
                m_ProcSet.AddAsset(asset);

            curCnt++;
            SetProgress((float)curCnt / (float)totalCnt);
        }

        // Sets 1.0 even when all three lists are empty.
        SetProgress(1.0f);
    }

    public override void Clear()
    {
        // Empties only this element's clip map.
        dataList.Clear();
    }
}
