/*
 * Loads one model prefab for each monster type used by the defense spawn table, then wires those
 * prefabs into the scene's spawn manager. Download only shows the loading text. DownloadAdditional
 * reads NGCDataMgr's spawn and monster resource tables, which NGCResPEDefenseData must have built
 * first. Each model name is passed through GetResStringByQuality, loaded, stored by name and added
 * to the process set. SetMonsterPrefab then fills in each spawn element from the spawn table, lets
 * FLComSpawnMgr count spawns, assigns the matching prefab to each registration and initializes the
 * manager.
 */
using UnityEngine;	
using System.Collections.Generic;
using System.Collections;
using SolriRel;

// Defense Monster 리소스
public class NGCResPEDefenseMonster : NGCResProcElem
{
    /// <summary>
    /// Maps a quality-adjusted resource name to its monster prefab.
    /// </summary>
    Dictionary<string, GameObject> dataList = new Dictionary<string,GameObject>();  

    public NGCResPEDefenseMonster(NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
    {
    }

    public Dictionary<string, GameObject> DataList
    {
        get
        {
            return this.dataList;
        }
    }
    
    /// <summary>
    /// Returns true for a null asset or a newly stored prefab, and false for a name already stored
    /// or a bundle with no object.
    /// </summary>
    private bool Add( string name, FLAssetBundleInfo asset)
    {
        if ( asset == null) {
            return true;
        }

        if ( (asset.GetRef() != null) && (!dataList.ContainsKey(name)) ) {       
            dataList.Add(name, asset.GetRef() as GameObject);
            return true;
        }

        return false;
    }

    public override Object GetAsset( string name)
    {
        if( dataList.ContainsKey(name))
        {
            return dataList[name] as GameObject;
        }

        return null;
    }

	public override IEnumerator Download()
	{
		SetProgress( 0.0f);

		if( NGCUIInGameLoadingMgr.root != null)
		{     
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.MONSETER); //    "수호 몬스터 정보를 다운로드하고 있습니다.";
		}

        SetProgress(1.0f);
		yield break;
	}

	public override IEnumerator DownloadAdditional()
	{
        // 개별 몬스터 모델 Map Data 체크후 다운로드
        NGCResPSDefense psDefense = (NGCResPSDefense)m_ProcSet;

        List<DefineGamePlay.MONSTER_TYPE> monTypeList = new List<DefineGamePlay.MONSTER_TYPE>();

        // Collects each distinct monster type; for example, ten spawn rows that use two monster
        // types give two entries.
        foreach (KeyValuePair<int , NGCDBDefenseSpawn> dbSpawn in NGCDataMgr.Instance.DBDefenseSpawnDic.Dic)
        {
            // 몬스터 비교
            DefineGamePlay.MONSTER_TYPE monType = (DefineGamePlay.MONSTER_TYPE)dbSpawn.Value.MONSTER_PK;
            if (!monTypeList.Contains(monType))
            {
                monTypeList.Add(monType);
            }
        }

        // 몬스터 리소스 명 산출
        List<string> monsterResList = new List<string>();
        foreach (DefineGamePlay.MONSTER_TYPE monType in monTypeList)
        {
            NGCDBMonsterRes res = NGCDataMgr.Instance.DBMonsterResDic.Get((int)monType);
            // A monster type with no resource row ends the step with an error that names the type.
            if (res == null) {
                NGCResMgr.Instance.error = string.Format("not found resource {0} for monster ", monType.ToString());
                yield break;
            }

            monsterResList.Add(res.RES_NAME);
        }

        // 산출된 몬스터 리소스 정보 검색
        for( int i = 0; i < monsterResList.Count; i++) { 
		
			string name = NGCResMgr.Instance.GetResStringByQuality( monsterResList[i]);
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.MONSTER, FL_ASSET_TYPE.PREFAB, name));
			
			if ( !string.IsNullOrEmpty( NGCResMgr.Instance.error)) 
			{
				yield break;
			}
			
			FLAssetBundleInfo asset = NGCResMgr.Instance.LastDownlaodAsset;
						
			// Add fails when the name is already stored or the bundle has no object, and that ends
			// the step with an error.
			if ( !Add(name, asset)) 
			{
				NGCResMgr.Instance.error = string.Format( "fail to add monster asset({0}) to prosetAsset {0} in {1}", name, "NGCResPEDefenseMonster");
				yield break;
			}
			
			m_ProcSet.AddAsset( asset);
		}

        // Prefab 넣기
        if ( !SetMonsterPrefab()) {
			NGCResMgr.Instance.error = "error set data of downloadin NGCResPSInGame";
			yield break;
		}
    } 

	public override void Clear() {
		dataList.Clear();
	}

    // 현재 Defense Spawn 은 개별 몬스터를 따로 assetbundle 다운로드 처리하고 있다
    // 이 개별 몬스터들의 prefab 을 보정하고 FLComSpawnMgr 를 초기화 
    private bool SetMonsterPrefab()
    {
		// map 데이터 보정
		foreach( FLComSpawnElement elem in FLComSpawnMgr.root.SpawnList) {
			
            BSComSpawnElement spawnElem = elem as BSComSpawnElement;

            // Each spawn element's GameObject name must be a number matching a spawn table key,
            // because Convert.ToInt32 throws otherwise.
            int spawnPk = System.Convert.ToInt32(spawnElem.gameObject.name);

            NGCDBDefenseSpawn db = NGCDataMgr.Instance.DBDefenseSpawnDic.Get(spawnPk);

            spawnElem.monType = (DefineGamePlay.MONSTER_TYPE)db.MONSTER_PK;
            spawnElem.level = db.LEVEL;

            NGCDBMonsterRes dbMonRes = NGCDataMgr.Instance.DBMonsterResDic.Get((int)spawnElem.monType);
            spawnElem.resourceName = dbMonRes.RES_NAME;
        }

		// Counting has to come after the element fix-up so that SpawnCountPrefab reflects the
		// resource names just set.
		FLComSpawnMgr.root.AnalysisSpawnCount();

		// 몬스터 prefab 보정
		NGCResPEDefenseMonster peMonster =  m_ProcSet.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER) as NGCResPEDefenseMonster;
		
		Dictionary<string, FLSpawnRegInfo> dic = FLComSpawnMgr.root.SpawnCountPrefab;

		foreach( KeyValuePair<string, FLSpawnRegInfo> pair in dic)
		{			
			// Prefabs are looked up by the quality-adjusted name, the same key used when storing
			// them. Any miss returns false before Initialize runs.
			GameObject go = peMonster.GetAsset( NGCResMgr.Instance.GetResStringByQuality( pair.Value.ResoucreName)) as GameObject;

			if( go == null) {
				return false;
			}

			pair.Value.Prefab = go;
		}

		FLComSpawnMgr.root.Initialize();
		return true;
    }
}
