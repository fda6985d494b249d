/*
 * Loads the effect prefabs a defense stage needs and keeps them by name for GetAsset lookups.
 * Download only sets the loading text and reports completion. The actual loading happens in
 * DownloadAdditional, which reads the monster and character elements of the same NGCResPSDefense
 * set. Effects are loaded in three passes: character effects, then map effects from
 * MapData.fxList, then effects named by the loaded monster prefabs. Each newly stored bundle is
 * added to the process set, and the first load error ends the coroutine.
 */
using UnityEngine;	
using System.Collections.Generic;
using System.Collections;
using SolriRel;

// Defense 효과 리소스

public class NGCResPEDefenseEffect : NGCResProcElem
{
    /// <summary>
    /// Maps an effect name to its prefab; each name is stored once, and the first load wins.
    /// </summary>
    Dictionary<string, GameObject> dataList = new Dictionary<string,GameObject>();  

    public NGCResPEDefenseEffect(NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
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
    /// Returns true for a null asset or a newly stored prefab. It returns false when the name
    /// already exists or the bundle holds no object, so a repeated effect is not added to the
    /// process set twice.
    /// </summary>
    bool Add( string name, FLAssetBundleInfo asset)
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
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.FX); //    "InGame 관련 Effect를 다운로드하고 있습니다.";
		}

        SetProgress(1.0f);
		yield break;
	}

    // progress 는 FX 까지 제외

    public override IEnumerator DownloadAdditional()
    {
        NGCResPSDefense psDefense = (NGCResPSDefense)m_ProcSet;
        NGCResPEDefenseMonster peMon = (NGCResPEDefenseMonster)psDefense.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.MONSTER);
        NGCResPECharacter peCha = (NGCResPECharacter)psDefense.GetProcElem(NGCResMgr.PROC_ELEM_TYPE.CHARACTER);
        
      
        List<string> monsterEffectNameList = new List<string>();
        // Effect names are gathered from every monster prefab's FLComObjectResource with
        // duplicates removed; for example, two monsters sharing one hit effect cause only one
        // load.
        foreach (GameObject monGO in peMon.DataList.Values)
        {
            FLComObjectResource obRes = monGO.GetComponent<FLComObjectResource>();

            foreach (FLEffectResourceInfo resInfo in obRes.effectResource.list)
            {
                if (!monsterEffectNameList.Contains(resInfo.effectName))
                {
                    monsterEffectNameList.Add(resInfo.effectName);
                }
            }
        }
        
        // 캐릭터 effect
        for( int i = 0; i < peCha.ChaResourceInfo.effectNameList.Count; i++) { 		

			string name = peCha.ChaResourceInfo.effectNameList[i];
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name));
			
			if ( !string.IsNullOrEmpty( NGCResMgr.Instance.error)) {
				NGCResMgr.Instance.error += " in " + "NGCResPEInGameEffect";
				yield break;
			}
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name);

			// Only a null lookup or a name not yet stored reaches AddAsset.
			if ( Add(name, asset)) {
				m_ProcSet.AddAsset( asset);	
			}
        }

        for( int i = 0; i < psDefense.MapData.fxList.Count; i++) { 
		
			string name = psDefense.MapData.fxList[i];
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name));
			
			if ( !string.IsNullOrEmpty( NGCResMgr.Instance.error)) {
				NGCResMgr.Instance.error += " in " + "NGCResPEDefenseEffect";
				yield break;
			}
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name);

			if ( Add(name, asset)) {
				m_ProcSet.AddAsset( asset);
			}
		}

        // 몬스터 effect
        foreach (string name in monsterEffectNameList) {
			
			yield return NGCResMgr.Instance.Mono.StartCoroutine( NGCResMgr.Instance.Load(NGCResMgr.NGC_RESOURCE_TYPE.FX, FL_ASSET_TYPE.PREFAB, name));
			
			if ( !string.IsNullOrEmpty( NGCResMgr.Instance.error)) {
				NGCResMgr.Instance.error += " in " + "NGCResPEInGameEffect";
				yield break;
			}
			FLAssetBundleInfo asset = FLResourceMgr.Instance.GetAssetBunlde( FL_ASSET_TYPE.PREFAB, name);

			if ( Add(name, asset)) {
				m_ProcSet.AddAsset( asset);	
			}
        }
    }

	/// <summary>
	/// Empties the name table only; the bundles added to the process set are not touched here.
	/// </summary>
	public override void Clear() {
		dataList.Clear();
	}
}
