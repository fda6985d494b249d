/*
 * Loads localized text bundles into FLLocalizeMgr. Download serves the owning process set,
 * DownloadCommon does the same for the set stored at key 11 in ProcSetList, and UnLoadText_Common
 * undoes that. ReLoad runs DownloadCommon on the lobby's coroutine host. On success it loads the
 * ban text for the current option language, then closes the options panel and returns to the login
 * scene. A failure at either stage goes to the error code manager. Errors travel through the
 * shared NGCResMgr.Instance.error string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - Text
/// </summary>
public class NGCResPEComText : NGCResProcElem
{
	public NGCResPEComText(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}

  /// <summary>
  /// Removes the text group from the localize manager, then unloads the text bundle with true and
  /// deletes it from the set's assets. The file name is resolved again from LoadID, so it has to
  /// match what DownloadCommon loaded.
  /// </summary>
  public void UnLoadText_Common()
  {
    NGCResProcSet procSet = NGCResMgr.Instance.ProcSetList.Get(11);
    // 다국어
    FLLocalizeMgr.Instance.Remove(procSet.TextGroudID);

    string fileName = NGCResMgr.Instance.GetFileNameForText(procSet.LoadID);
    FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, fileName);
    FLResourceMgr.Instance.UnLoad(assetInfo, true);
    procSet.DeleteAsset(assetInfo);
  }

  /// <summary>
  /// Uses LobbyMgr.root as coroutine host, so the lobby must exist; the result goes to
  /// ReLoadComplete.
  /// </summary>
  public void ReLoad()
  {
      LobbyMgr.root.StartCoroutine(this.ReLoad(ReLoadComplete));
  }

  /// <summary>
  /// Runs DownloadCommon and reports either the shared error string or null for success to func
  /// through CallResultFunc.
  /// </summary>
  public IEnumerator ReLoad(DelegateResourceResultFunc func)
  {
      yield return NGCResMgr.Instance.Mono.StartCoroutine(this.DownloadCommon());
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
          NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
          yield break;
      }

      NGCResMgr.Instance.CallResultFunc(func, null, true);
  }

  /// <summary>
  /// Second stage of ReLoad: on success, requests the ban text for the language in options, with
  /// LoadResultBanText as callback.
  /// </summary>
  public void ReLoadComplete(string err)
  {
      if (string.IsNullOrEmpty(err) == false)
      {
          NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_COMMON, null, null);
      }
      else
      {
          NGCResMgr.Instance.LoadBanText(NGCGameDocument.Instance.Option.LanType, LoadResultBanText, true);
      }
  }

  /// <summary>
  /// Final stage: on success, closes the options panel and moves to the login scene.
  /// </summary>
  private void LoadResultBanText(string err)
  {
      if (string.IsNullOrEmpty(err) == false)
      {
          NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_COMMON_BAN_TEXT, null, null);
      }
      else
      {
          BSModalDlgMgr.root.optionPanel.CloseProcess();
          LobbyMgr.root.BN_GoToLoginScene();
      }
  }

  /// <summary>
  /// Same steps as Download, but bound to the set at ProcSetList key 11 instead of m_ProcSet, and
  /// with no PvP message. It also turns off IsUsingDependency on the resource manager before
  /// loading and leaves it off.
  /// </summary>
  public IEnumerator DownloadCommon()
  {
    FLResourceMgr.Instance.IsUsingDependency = false;
    NGCResProcSet proSet = NGCResMgr.Instance.ProcSetList.Get(11);
    string textDataName = NGCResMgr.Instance.GetFileNameForText(proSet.LoadID);
    if (string.IsNullOrEmpty(textDataName) == false)
    {
      SetProgress(0);

      if (NGCUIInGameLoadingMgr.root != null) NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA);
      string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.TEXT);
      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, textDataName));
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, textDataName);
      if (assetInfo == null)
      {
        NGCResMgr.Instance.error = "error textData ";
        yield break;
      }

      proSet.AddAsset(assetInfo);

      GameObject textDataGO = assetInfo.GetRef() as GameObject;
      if (textDataGO == null)
      {
        NGCResMgr.Instance.error = "error textData ";
        yield break;
      }

      FLComLocalText localText = textDataGO.GetComponent<FLComLocalText>();
      if (localText == null)
      {
        NGCResMgr.Instance.error = "error textData ";
        yield break;
      }

      // Texts are stored under the set's TextGroudID, the key that UnLoadText_Common removes.
      FLLocalizeMgr.Instance.Set(proSet.TextGroudID, localText.datas);
      NGCResMgr.DestroyDataPrefab(textDataGO);
      SetProgress(1f);
    }
  }

	/// <summary>
	/// 프로세스를 다운로드 한다.
	/// </summary>
	public override IEnumerator Download()
  {
    // With an empty name, nothing is loaded and no progress is set.
    string textDataName = NGCResMgr.Instance.GetFileNameForText(m_ProcSet.LoadID);
    if (string.IsNullOrEmpty(textDataName) == false)
    {
      SetProgress(0);

      if (NGCUIInGameLoadingMgr.root != null) NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.SYSTEM_DATA);
      string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.TEXT);
      yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.PREFAB, path, textDataName));
      if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
      {
        yield break;
      }

      FLAssetBundleInfo assetInfo = FLResourceMgr.Instance.GetAssetBunlde(FL_ASSET_TYPE.PREFAB, textDataName);
      if (assetInfo == null)
      {
        NGCResMgr.Instance.error = "error textData ";
        yield break;
      }

      // Registered before the prefab is checked, so the bundle stays tracked even if a later check
      // fails.
      m_ProcSet.AddAsset(assetInfo);

      GameObject textDataGO = assetInfo.GetRef() as GameObject;
      if (textDataGO == null)
      {
        NGCResMgr.Instance.error = "error textData ";
        yield break;
      }

      FLComLocalText localText = textDataGO.GetComponent<FLComLocalText>();
      if (localText == null)
      {
        NGCResMgr.Instance.error = "error textData ";
        yield break;
      }

      FLLocalizeMgr.Instance.Set(m_ProcSet.TextGroudID, localText.datas);
      // Destroyed only after the texts have been copied from its FLComLocalText into the localize
      // manager.
      NGCResMgr.DestroyDataPrefab(textDataGO);
      SetProgress(1f);

      // 해당 값이 있다는건 PvP씬임.
      if (m_ProcSet.SceneID == DefineSystem.NGC_SCENE_ID.PVP)
      {
          // Sent only after a text file was loaded; NGCResPEComSystemData sends the same message.
          NGCPvPMgr.Instance.SendMatchProgressAndLatency(false);
      }
    }
	}
}
