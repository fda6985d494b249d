/*
 * Loads the system data bundle named for the process set's LoadID and registers it with the
 * process set. It hands the bundle's prefab to NGCDataMgr under the same LoadID, then destroys the
 * data prefab. Clear removes that LoadID's data from NGCDataMgr. On the PvP scene, a match
 * progress message is sent once the step completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - System Data
/// </summary>
public class NGCResPEComSystemData : NGCResProcElem
{
	public NGCResPEComSystemData(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}


	/// <summary>
	/// 프로세스를 다운로드 한다.
	/// </summary>
	public override IEnumerator Download()
  {
    string systemDataName = NGCResMgr.GetFileNameForSystemData(m_ProcSet.LoadID);

    SetProgress(0f);

    // An empty name means there is nothing to load for this LoadID; progress still goes to 1.
    if (string.IsNullOrEmpty(systemDataName) == false)
    {
      if (NGCUIInGameLoadingMgr.root != null) NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA);
      string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.DATA_SYSTEM);
      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, systemDataName));
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, systemDataName);
      if (assetInfo == null)
      {
        NGCResMgr.Instance.error = "not found asset from GetAssetBunlde in NGCResPEComSystemData";
        yield break;
      }

      // Registered before the prefab is read, so the bundle stays tracked by the process set even
      // if a later check fails.
      m_ProcSet.AddAsset(assetInfo);

      GameObject systemDataGO = assetInfo.GetRef() as GameObject;
      if (systemDataGO == null)
      {
        NGCResMgr.Instance.error = "not found systemDataGO";
        yield break;
      }

      // The integer LoadID is the same key that Clear uses.
      if (NGCDataMgr.Instance.Load((int)m_ProcSet.LoadID, systemDataGO) == false)
      {
        NGCResMgr.Instance.error = "fail to load systemDataGO";
        yield break;
      }

      // Destroyed only after NGCDataMgr has read it.
      NGCResMgr.DestroyDataPrefab(systemDataGO);
    }

    SetProgress(1f);

    // 해당 값이 있다는건 PvP씬임.
    if (m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.PVP)
    {
        // Sent after progress 1, also when no data file was needed, but skipped on every error
        // path.
        NGCPvPMgr.Instance.SendMatchProgressAndLatency(false);
    }
	}

	public override void Clear()
	{
	  NGCDataMgr.Instance.Clear((int)m_ProcSet.LoadID);
  }
}
