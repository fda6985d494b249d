/*
 * Loads the in-game UI prefab through NGCResMgr.LoadUIPrefab, keeps it for GetAsset and registers
 * it with the process set. On error it appends its own name to the message and stops, leaving
 * progress at 0.
 */
using UnityEngine;
using System.Collections;
using SolriRel;

public class NGCResPEWorldBossUI : NGCResProcElem
{
    private GameObject prefab = null;

    public NGCResPEWorldBossUI(NGCResMgr.PROC_ELEM_TYPE elemType)
        : base(elemType)
    {
    }

    void Set(FLAssetBundleInfo asset)
    {
        if (asset == null)
            return;
        prefab = asset.GetRef() as GameObject;
    }

    public override Object GetAsset()
    {
        return prefab;
    }

    public override IEnumerator Download()
    {
        SetProgress(0.0f);

        if (null != NGCUIInGameLoadingMgr.root)
        {
            NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.UI);
        }

        // Load
        yield return NGCResMgr.Instance.Mono.StartCoroutine(NGCResMgr.Instance.LoadUIPrefab(DefineSystem.NGC_SCENE_ID.IN_GAME));
        if (false == string.IsNullOrEmpty(NGCResMgr.Instance.error))
        {
            NGCResMgr.Instance.error += "in NGCResPEWorldBossUI";
            yield break;
        }

        // LastDownlaodAsset is read right away, before another load can replace it; a null asset
        // leaves the earlier prefab unchanged.
        Set(NGCResMgr.Instance.LastDownlaodAsset);
        m_ProcSet.AddAsset(NGCResMgr.Instance.LastDownlaodAsset);   // 이번에 로드한 Asset List에 추가

        SetProgress(1.0f);
    }

    public override void Clear()
    {
        prefab = null;
    }
}
