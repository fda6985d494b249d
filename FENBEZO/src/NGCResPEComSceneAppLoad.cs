using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - Scene
/// </summary>
public class NGCResPEComSceneAppLoad : NGCResProcElem
{
	public NGCResPEComSceneAppLoad(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}


	/// <summary>
	/// 프로세스를 다운로드 한다.
	/// </summary>
	public override IEnumerator Download()
  {
    SetProgress(0f);

    string sceneName = NGCResMgr.Instance.GetSceneName(m_ProcSet.SceneID);

    Application.LoadLevel(sceneName);

    SetProgress(1f);

    yield break;
	}
}
