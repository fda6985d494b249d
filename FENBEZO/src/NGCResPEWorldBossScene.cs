/*
 * Loads the world-boss scene named by NGCInGameWorldBossModeMgr from the SCENE path and registers
 * the loaded asset with the process set. An empty name only sets an error, and no progress is ever
 * reported.
 */
using UnityEngine;
using System.Collections;

public class NGCResPEWorldBossScene : NGCResProcElem
{
    public NGCResPEWorldBossScene(NGCResMgr.PROC_ELEM_TYPE elemType)
        : base(elemType)
    {
    }

    public override IEnumerator Download()
    {
        string sceneName = NGCInGameWorldBossModeMgr.Instance.SceneName();
        if (!string.IsNullOrEmpty(sceneName))
        {
            string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.SCENE);
            yield return NGCResMgr.Instance.Mono.StartCoroutine(SolriRel.FLResourceMgr.Instance.Load(SolriRel.FL_ASSET_TYPE.SCENE, path, sceneName));

            m_ProcSet.AddAsset(NGCResMgr.Instance.LastDownlaodAsset);
        }
        else
        {
            NGCResMgr.Instance.error = "error load scene ";
        }
    }
}
