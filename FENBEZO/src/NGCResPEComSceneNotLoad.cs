/*
 * Switches scenes without loading one: it finds the class name mapped to the target scene and
 * replaces the scene component on the current scene's GameObject with a new component of that
 * class. It also renames the object and applies that scene's lightmap settings. ComNGCApp.root and
 * its resourceFileNameList must be set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;


/// <summary>
/// 응용 프로세스 집합 - Scene 로드가 아닌 일부 실행함수들
/// </summary>
public class NGCResPEComSceneNotLoad : NGCResProcElem
{
  /// <summary>
  /// Indexed by the integer value of a scene ID; empty entries mark scenes with no component, which
  /// Download reports as an error.
  /// </summary>
  private string[] className = new string[] {
        string.Empty,
        "ComNGCSceneIntro",
        "ComNGCSceneLoadData",
        "ComNGCSceneLogin",
        "ComNGCSceneCharacter",
        "ComNGCSceneLobby",
        "ComNGCSceneJinnPvP",
        "ComNGCSceneInGameLoading",
        string.Empty,
        string.Empty,
        string.Empty,
        "ComNGCScenePatch",
        string.Empty
    };

	public NGCResPEComSceneNotLoad(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}


	/// <summary>
	/// 프로세스를 다운로드 한다.
	/// </summary>
	public override IEnumerator Download()
  {
    SetProgress(0f);

    string sceneName = NGCResMgr.Instance.GetSceneName(m_ProcSet.SceneID);

    if (ComNGCApp.root == null)
    {
      NGCResMgr.Instance.error = "ComNGCApp.root is null in NGCResPEComSceneNotLoad ";
      yield break;
    }

    DelegateBaseFunc applyLighmapSetting = null;
    // The delegate is set only when a matching entry is found, and no match returns null, so the
    // empty check below ensures it is non-null before it is called.
    string classType = ConvertSceneNameToClassName(sceneName, ref applyLighmapSetting);
    if (string.IsNullOrEmpty(classType))
    {
      NGCResMgr.Instance.error = "classType is null or empty in NGCResPEComSceneNotLoad ";
      yield break;
    }

    GameObject sceneGameObject = ComNGCApp.root.CurScene.gameObject;
    // e.g. the class "ComNGCSceneLobby" gives the name "Scene_ComNGCSceneLobby".
    sceneGameObject.name = string.Format("Scene_{0}", classType);

    // Unity defers Destroy to the end of the frame, so the old component still exists while the
    // new one is added in the same frame.
    MonoBehaviour.Destroy(ComNGCApp.root.CurScene);
    sceneGameObject.AddComponent(classType);
    applyLighmapSetting();
    
    SetProgress(1f);

    yield break;
	}


  /// <summary>
  /// Linear search of resourceFileNameList by scene name; the first match supplies both the
  /// lightmap delegate and the class name for its sceneID. Returns null when no entry matches.
  /// </summary>
  private string ConvertSceneNameToClassName(string sceneName, ref DelegateBaseFunc applyLightmapSetting)
  {
    for (int i = 0; i < ComNGCApp.root.resourceFileNameList.Count; i++)
    {
      if (ComNGCApp.root.resourceFileNameList[i].sceneName == sceneName)
      {
        applyLightmapSetting = ComNGCApp.root.resourceFileNameList[i].lightmapSetting.ApplyLightmapSetting;
        return className[(int)ComNGCApp.root.resourceFileNameList[i].sceneID];
      }
    }
    
    return null;
  }
}
