/*
 * Holds per-scene references and counters for a battle scene, and builds the sector grid when the
 * scene loads. Awake publishes the component through the static go and root fields and counts the
 * objects tagged as monsters once. When both sector corner objects are assigned, Awake also hands
 * the tagged moving objects to FLSectorMgr. Update adds up play time every frame. Other scripts
 * set and read the camera, UI, boss and start point objects through the properties.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class ComBSSceneDataMgr : MonoBehaviour {
	public BSSectorInfo	sectorInfo;
	public DefineNvidia.SCENE_ID sceneID = DefineNvidia.SCENE_ID.NONE;
        
	//----------------------------------------------------------------------------------------------
	// Public
	public static GameObject go = null;
	/// <summary>
	/// Static handle set in Awake. The last instance to wake wins, and nothing in this class clears
	/// it.
	/// </summary>
	public static ComBSSceneDataMgr root = null;
	public GameObject uiTitleGo = null;

	// 몬스터 카운트
	private int	monsterCount = 0;
	

	// 타겟 카운트
	public int	MonsterCount {
		// Snapshot taken in Awake. Monsters spawned or destroyed later do not change this value.
		get { return monsterCount; }
	}
	
	// 게임이 시작된 이후 지금까지 경과된 시간 (초)
	private float	playElapsedTime = 0f;
	/// <summary>
	/// Reset to zero in Awake and increased by Time.deltaTime in Update, so it only grows on frames
	/// where this component is enabled.
	/// </summary>
	public float	PlayElapsedTime {
		get { return playElapsedTime; }
	}
	
	// GameObject
	private	GameObject 	uiGO = null;
	private GameObject 	envRootGO = null; 	// Environment Root Object
	private	GameObject	mainCameraGO = null;
	private	GameObject	uiCameraGO = null;
	private GameObject 	chaHitTextPosGO = null;
	private	GameObject	startPointGO =  null;
	
	
	private	GameObject	bossGO = null;
	public GameObject BossGO { 
		get { return bossGO; }
	}
	
	public GameObject UIGO { 
		get { return uiGO; }
		set { uiGO = value; }
	}
	
	public GameObject MainCameraGO {
		get { return mainCameraGO; }
		set { mainCameraGO = value; }
	}
	
	public GameObject UICameraGO {
		get { return uiCameraGO; }
		set { uiCameraGO = value; }
	}
	
	public GameObject EnvRootGO {
		get { return envRootGO; }
		set { envRootGO = value; }
	}
	
	public void SetBoss( GameObject bossGO ) {
		this.bossGO = bossGO;
	}
	
	public GameObject ChaHitTextPosGO {
		get { return chaHitTextPosGO; }
		set { chaHitTextPosGO = value; }
	}
	
	public GameObject StartPointGO {
		get { return startPointGO; }
		set { startPointGO = value; }
	}	
	
	void Awake()
	{
		go = this.gameObject;
		root = this;
		playElapsedTime = 0f; // 초기화
		
		// Monster 초기화
		GameObject[] monsterArray;
		monsterArray = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_MONSTER);
		// FindGameObjectsWithTag returns only active objects, so monsters that are inactive at
		// Awake are not counted.
		monsterCount = monsterArray.Length;
		
		// If either corner is missing, no sector is created and FLSectorMgr is not initialized by
		// this scene.
		if (sectorInfo.leftTopGo != null && sectorInfo.rightBottomGo != null) {
			CreateSector();
		}
		
		if (null != uiTitleGo) {
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void LoadResource() {
	}
	
	public void InitializeEffect() {
	}
	
	public void InitializeSound() {
	}
	
	public void InitializeCharacter() {
	}
	
	public void InitializeENV() {
	}
	
	public void InitializeMonster() {
	}
	
	public void InitializeUI() {
	}
	
	// Update is called once per frame
	void Update () {
		playElapsedTime += Time.deltaTime;
	}

	void OnDrawGizmos() {
		// Gizmo drawing is delegated to the shared sector manager for the Scene view.
		FLSectorMgr.Instance.UpdateGizmo();		
	}

	private void CreateSector() {
		// Collects the sector objects of every tagged monster, main player and lift. An object
		// with one of those tags but no ComBSObject component is skipped.
		List<FLSectorObject> dynamics = new List<FLSectorObject>();

		// Monster 초기화
		GameObject[] objArray;
		objArray = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_MONSTER);
		
		foreach (GameObject go in objArray) {
			ComBSObject csObj = go.GetComponent<ComBSObject>();
			if (csObj != null) {
				dynamics.Add(csObj.SectorObj);
			}
		}
		
		// main characater
		objArray = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_MAIN_PLAYER);
		foreach (GameObject go in objArray) {
			ComBSObject csObj = go.GetComponent<ComBSObject>();
			if (csObj != null) {
				dynamics.Add(csObj.SectorObj);
			}
		}
		
		// 리프트
		objArray = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_OBJECT_LIFT);
		foreach (GameObject go in objArray) {
			ComBSObject csObj = go.GetComponent<ComBSObject>();
			if (csObj != null) {
				dynamics.Add(csObj.SectorObj);
			}
		}
		
		// Same corner check as in Awake. Sector width and height come from the inspector-set
		// sectorInfo.
		if (sectorInfo.leftTopGo != null && sectorInfo.rightBottomGo != null) {
			FLSectorMgr.Instance.Initialize(sectorInfo.leftTopGo, sectorInfo.rightBottomGo, sectorInfo.sectorWidth, sectorInfo.sectorHeight, null, dynamics, false);
		}
	}

	public void RMSCompleteViewTitle() {
		if (uiTitleGo != null) {
			// Hides the title UI, and does nothing if no title object was assigned.
			uiTitleGo.SetActive(false);
		}
	}

	public void RMPBossClear() {
	}
	
	public void RMPArriveEndPoint() {
	}
	
}
