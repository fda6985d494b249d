/*
 * Serializable description of one map's resources: scene, theme and map IDs, scene and environment
 * asset names, map and FX dependency lists, and name lists of effects, audio clips, monsters and
 * projectiles.
 */
using UnityEngine;
using System.Collections.Generic;

//--------------------------------------------------------------------------
[System.Serializable]
public class NGCResourceDataMap
{
    public DefineNGCGamePlay.SCENE_ID sceneID;
    public DefineNGCGamePlay.THEME_ID themeID;
    public DefineNGCGamePlay.MAP_ID mapID;


    //씬 리소스
    public string sceneAssetName;

    //씬 환경 리소스
    public string envPrefabAssetName;

    //종속성 리소스
    public List<NGCResourceDependencyInfo> dependencyMapAssetList = new List<NGCResourceDependencyInfo>();
    /// <summary>
    /// Map and FX dependencies are kept in separate lists, and each entry groups asset names under
    /// one asset type.
    /// </summary>
    public List<NGCResourceDependencyInfo> dependencyFxAssetList = new List<NGCResourceDependencyInfo>();

    //Scene이 사전 생성할 이펙트/오디오클립/몬스터
    public List<string> fxList = new List<string>();
    public List<string> audioClipList = new List<string>();
    public List<string> monList = new List<string>();

    //Scene이 사전 생성 할 오브젝트 리스트
    public List<string> projectileList = new List<string>();
}
