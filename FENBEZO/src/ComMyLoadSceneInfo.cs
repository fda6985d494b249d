/*
 * Holds an Inspector-edited list of scene name pairs. ComMyAppMobile reads loadSceneInfoList from
 * its prefab to build the scene manager.
 */
using System.Collections.Generic;
using SolriRel;
using UnityEngine;


[AddComponentMenu("FENBEZO/App/ComMyLoadSceneInfo")]
public class ComMyLoadSceneInfo : MonoBehaviour
{
    public List<MyLoadSceneInfo> loadSceneInfoList = new List<MyLoadSceneInfo>();
    public int startScene = 0;
}
