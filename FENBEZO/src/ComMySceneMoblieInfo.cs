/*
 * Inspector-editable component holding a list of scene name pairs and a start scene name. Each
 * pair has the same fields as MyLoadSceneInfo.
 */
using System;
using System.Collections.Generic;
using SolriRel;
using UnityEngine;


[Serializable]
public class MySceneMobileInfo
{
    public string loadLevelName;
    public string levelName;
}

[AddComponentMenu("FENBEZO/App/ComMySceneMoblieInfo")]
public class ComMySceneMoblieInfo : MonoBehaviour
{
    public List<MySceneMobileInfo> sceneInfos = new List<MySceneMobileInfo>();
    public string startSceneName = string.Empty;
}
