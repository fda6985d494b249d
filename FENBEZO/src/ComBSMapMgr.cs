using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// 맵 스크립트
/// </summary>
[AddComponentMenu( "BS/Map/MapMgr" )]
public class ComBSMapMgr : MonoBehaviour
{
    public static GameObject	go;

    public static ComBSMapMgr	root;

    // 현재 인게임 맵 타입
    public DefineNGCGamePlay.MAP_TYPE mapType;
    // 서브 타입, 진영전일 경우 0공격, 1수비를 의미한다.
    public int subType;
    // 현재 테마 타입
    public DefineNGCGamePlay.THEME_ID themeID;
    // 현재 인게임 맵(게임맵) 인덱스(ID)
    public int mapID;

    // 스폰 될 게임 오브젝트(GameObject)
    public GameObject spawnGO;

    // 최종 보상 게임 오브젝트(GameObject)
    public GameObject rewardObjectGO;

	// BGM 정보
	public List<ZENREROMapSoundt>	soundList;
    /// <summary>
    /// 씬 파일명 (PVE, PVP 포함 전부 다)
    /// </summary>
	public string				sceneFileName;

    void Awake()
    {
        go = gameObject;
        root = this;
    }
}
