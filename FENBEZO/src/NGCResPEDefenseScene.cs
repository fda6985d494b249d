/*
 * Loads the defense mode's scene bundle by name and registers it with the process set. An empty
 * scene name sets NGCResMgr.Instance.error instead and nothing is loaded.
 */
using UnityEngine;	
using System.Collections;
using SolriRel;

// Defense Scene 리소스
public class NGCResPEDefenseScene : NGCResProcElem
{
    public NGCResPEDefenseScene(NGCResMgr.PROC_ELEM_TYPE elemType) : base( elemType)
    {
    }

	public override IEnumerator Download()
	{
        string sceneName = NGCInGameDefenseModeMgr.Instance.SceneName();

        // A null scene name and an empty one are handled the same way here.
        if(!string.IsNullOrEmpty(sceneName))
        {
            string path = NGCResMgr.GetPath(NGCResMgr.NGC_RESOURCE_TYPE.SCENE);
            yield return NGCResMgr.Instance.Mono.StartCoroutine(FLResourceMgr.Instance.Load(FL_ASSET_TYPE.SCENE, path, sceneName));
            m_ProcSet.AddAsset(NGCResMgr.Instance.LastDownlaodAsset);
        }
        else
        {
            NGCResMgr.Instance.error = "error load scene ";
        }
	}
}
