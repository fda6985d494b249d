/*
 * Drives the character selection scene, where class models sit on a ring of stands that the player
 * turns left or right. OnAwake sizes the class and stand tables from the equipment data. After
 * download, SetAfterCompleteDownload enables the cameras a moment later, takes the stand and axis
 * objects from ComNGCSceneChaChaRoot, and wires the ring's rotate events to both this scene and
 * the selection panel. LoadBaseCharacter queues one model per open class, and LoadResultChar
 * places the loaded models. The rotate handlers shift the seqClass and seqStand index rings
 * together, so that ring position DEFAULT_SELECT_INDEX always holds the selected class.
 */
using UnityEngine;
using System.Collections.Generic;

using SolriRel;

/// <summary>
/// 씬을 표현하는 스크립트 (모든 Monster 및 Guide 등은 이 스크립트의 자식 오브젝트 로드 후 생성 됨)
/// </summary>
[AddComponentMenu("BS/NG/Scene/Character")]
public class ComNGCSceneCharacter : ComNGCScene {
	/// <summary>
	/// Static handles set in OnAwake and cleared in OnDestroy, so other scripts see null once the
	/// scene is gone.
	/// </summary>
	public static GameObject go = null;
	public static ComNGCSceneCharacter root = null;

	//----------------------------------------------------------------------------------
	public FLControlObjRotate		objRotateRoot	= null;
	/// <summary>
	/// Filled from ComNGCSceneChaChaRoot in SetDataAfterCompleteDownload. It is indexed by stand
	/// number, so it needs at least maxStandCount entries.
	/// </summary>
	public FLControlObjRotate[]		objRotateStand	= null;
	
	//----------------------------------------------------------------------------------
	// Private.
	
	// private. variables.
	private NGCResChaCustomization	chaCustomization= null;
	/// <summary>
	/// One slot per class index from GetIndexFromClass, filled by LoadResultChar. A null slot means
	/// that class has no loaded model.
	/// </summary>
	private NGCResChaBaseInfo[]		chaBaseInfo		= null;
	/// <summary>
	/// One slot per stand, holding the animation controller of the model currently on that stand,
	/// or null.
	/// </summary>
	private LobbyAniCtrl[]			lobbyAniCtrl	= null;

	public GameObject[] chaAxis		= null;
	public GameObject[] chaStand	= null;
	
	/// <summary>
	/// Rotating index rings. Entry i of seqClass names the class shown at ring position i, and
	/// entry i of seqStand names the physical stand at that position. Both start as 0,1,2,... and
	/// are shifted together by the rotate methods.
	/// </summary>
	private int[] seqClass = null;
	private int[] seqStand = null;
	
	private int maxClassCount = 0;
	private int maxStandCount = 0;
	
	/// <summary>
	/// Ring position treated as selected: its stand's rotate control is enabled and its model plays
	/// the select animation.
	/// </summary>
	private const int DEFAULT_SELECT_INDEX = 1;
	
	/// <summary>
	/// Number of snap steps the next rotate start handler applies. LeftScroll and RightScroll set
	/// it, and it keeps its value for later turns until one of them changes it.
	/// </summary>
	private int rotateCount = 1;
	
	//----------------------------------------------------------------------------------
	protected override void OnAwake() {
		go = this.gameObject;
		root = this;
		// Registered here as well as in the base Awake, which sets the same value again after
		// OnAwake returns.
		ComNGCApp.root.CurScene = this;
		
		sceneID = DefineSystem.NGC_SCENE_ID.CHARACTER;

		chaCustomization = NGCGameDocument.Instance.ChaCustomization;
		// Frees the customization cache except for locked resources, and sets its pool sizes
		// before the lobby models are loaded into it.
		chaCustomization.UnloadExceptLockRes();
		chaCustomization.IsInGame = false;
		chaCustomization.SetPoolSize(3, 3, 3);

		//BS추가
		maxClassCount = NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments.Length;
		maxStandCount = NGCDataMgr.Instance.DataVar.cha.equipmentInfo.maxStandCount;

		// The class count comes from the base equipment table and the stand count from
		// maxStandCount. The arrays below are sized from these two values once.
		chaBaseInfo = new NGCResChaBaseInfo[maxClassCount];
		lobbyAniCtrl = new LobbyAniCtrl[maxStandCount];

		seqClass = new int[maxClassCount];
		for (int i=0; i<maxClassCount; ++i) {
			seqClass[i] = i;
		}
		
		seqStand = new int[maxStandCount];
		for (int i=0; i<maxStandCount; ++i) {
			seqStand[i] = i;
		}
	}

	public void SetAfterCompleteDownload() {
		// Defers camera enabling and scene setup by 0.01 seconds. Invoke finds the method by its
		// name string, so renaming EnableCamera breaks this call without a compile error.
		Invoke ("EnableCamera", 0.01f);
	}

	private void EnableCamera() {
		ComNGCApp.root.CameraList.Enable(true);

		SetDataAfterCompleteDownload();
	}
	
	private void SetDataAfterCompleteDownload() {

		FLLightMgr.Instance.SetLight ();

		// These objects live under ComNGCSceneChaChaRoot, so its root must exist before this runs.
		// Any values assigned in the inspector are overwritten.
		objRotateRoot = ComNGCSceneChaChaRoot.root.objRotateRoot;
		objRotateStand = ComNGCSceneChaChaRoot.root.objRotateStand;
		chaAxis = ComNGCSceneChaChaRoot.root.chaAxis;
		chaStand = ComNGCSceneChaChaRoot.root.chaStand;

		// Axes start hidden. LoadResultChar shows each axis once a model is attached to it.
		foreach (GameObject cA in chaAxis) {
			if (cA != null) {
				cA.SetActive(false);
			}
		}

		UICharacterMgr.root.SetDataAfterCompleteDownload();

		if (objRotateRoot != null) {
			// Each rotate event is a multicast delegate. The first assignment replaces any earlier
			// handlers, then the panel handler is added, so this scene's ring update runs before
			// the panel's class selection update.
			objRotateRoot.startLeftRotateFunc = new FLControlObjRotate.DelegateRotateFunc(this.StartLeftChangeBaseCharacter);
			objRotateRoot.startLeftRotateFunc += new FLControlObjRotate.DelegateRotateFunc(UICharacterMgr.root.charSelPanel.StartLeftSelectClass);

			objRotateRoot.endLeftRotateFunc = new FLControlObjRotate.DelegateRotateFunc(this.EndLeftChangeBaseCharacter);
			objRotateRoot.endLeftRotateFunc += new FLControlObjRotate.DelegateRotateFunc(UICharacterMgr.root.charSelPanel.EndLeftSelectClass);

			objRotateRoot.startRightRotateFunc = new FLControlObjRotate.DelegateRotateFunc(this.StartRightChangeBaseCharacter);
			objRotateRoot.startRightRotateFunc += new FLControlObjRotate.DelegateRotateFunc(UICharacterMgr.root.charSelPanel.StartRightSelectClass);		
			
			objRotateRoot.endRightRotateFunc = new FLControlObjRotate.DelegateRotateFunc(this.EndRightChangeBaseCharacter);
			objRotateRoot.endRightRotateFunc += new FLControlObjRotate.DelegateRotateFunc(UICharacterMgr.root.charSelPanel.EndRightSelectClass);		
		}

		// These hooks let the selection panel lock or unlock rotation of the ring and of every
		// stand.
		UICharacterMgr.root.charSelPanel.m_LockFunc = new UICharSelPanel.DelegateFunc(this.DisableRotateCtrl);
		UICharacterMgr.root.charSelPanel.m_UnlockFunc = new UICharSelPanel.DelegateFunc(this.EnableRotateCtrl);

		// At start, only the stand at the selected ring position can rotate. With the initial
		// rings, that is stand 1.
		for (int i=0; i<seqStand.Length; ++i) {
			if (i == DEFAULT_SELECT_INDEX) {
				objRotateStand[seqStand[i]].enabled = true;
			} else {
				objRotateStand[seqStand[i]].enabled = false;
			}
		}
		UICharacterMgr.root.ChangeSelPanel();

	}
	
	public void LeftScroll(int count)
	{
		if (objRotateRoot != null) {
			// The count is stored first because the rotate start handlers read rotateCount to
			// decide how many steps to shift the rings.
			rotateCount = count;
			objRotateRoot.LeftSnapTurn(count);
		}
	}
	
	public void RightScroll(int count)
	{
		if (objRotateRoot != null) {
			rotateCount = count;
			objRotateRoot.RightSnapTurn(count);
		}
	}

	
	void OnDestroy() {
		go = null;
		root = null;
		
		FLLightMgr.Instance.Clear();
		
		// Clears the app's current scene only if it still points here, so a newer scene that has
		// already registered is not unset.
		if( ComNGCApp.root != null && ComNGCApp.root.CurScene == this ) {
			ComNGCApp.root.CurScene = null;
		}
		
		// Destroys every object that was queued through AddReleaseList.
		ComNGCScene.ClearReleaseList();		
	}
	
	//----------------------------------------------------------------------------------
	protected override void OnTerminate() {
	}

	public void LoadBaseCharacter() {
		List<NGCResChaCustomization.LoadAllInfo> loadList = new List<NGCResChaCustomization.LoadAllInfo>();

		// First pass: queues one entry per owned character whose class is open, using that
		// character's equipped armor and weapon. The entry's args is the plain class index.
		if(NGCCharacterMgr.Instance.MyCharacterList != null)
		{
			foreach (var cha in NGCCharacterMgr.Instance.MyCharacterList) {
				int index = NGCDataBaseEquipmentInfo.GetIndexFromClass ((DefineNGCGamePlay.CHARACTER_CLASS)(cha.Job));
		        NGCDataBaseEquipment eqp = NGCDataBaseEquipmentInfo.GetEquipmentInfo ((DefineNGCGamePlay.CHARACTER_CLASS)(cha.Job));

		        if (eqp != null && eqp.isOpen) {
                    NGCWCFWebAPIUserArmorVo armor = null;
                    // GetData fills the armor and weapon objects from the character's item data.
                    // Their IDs are then looked up in the equipment table.
                    NGCWCFWebResult<NGCWCFWebAPIUserArmorVo>.GetData(cha.ArmorItems, ref armor);
                    NGCWCFWebAPIUserWeaponVo weapon = null;
                    NGCWCFWebResult<NGCWCFWebAPIUserWeaponVo>.GetData(cha.WeaponItems, ref weapon);

                    DBCharacter tmpChaDB = NGCDataMgr.Instance.DBNCharacterDic.Get(cha.Job);
                    DBEquipment tmpArmorDB = NGCDataMgr.Instance.DBNEquipmentDic.Get(armor.ID);
                    DBEquipment tmpWeaponDB = NGCDataMgr.Instance.DBNEquipmentDic.Get(weapon.ID);

		        	string path = tmpChaDB.RES_NAME;
					// The armor resource name is adjusted for the quality setting, while the
					// weapon name is used as is.
					string armorFile = NGCResMgr.Instance.GetResStringByQuality (tmpArmorDB.Res_Name);
		        	string weaponFile = tmpWeaponDB.Res_Name;
		        	
		        	NGCResChaCustomization.LoadAllInfo info = new NGCResChaCustomization.LoadAllInfo(index,
		        	                                                                                 path,
	        	                                                                                 Vector3.zero,
	        	                                                                                 Vector3.zero,
	        	                                                                                 armorFile,
	        	                                                                                 weaponFile);
		        	loadList.Add(info);
		        }
			}
		}

		// Second pass: queues the default armor and weapon for each open base class that the first
		// pass did not already queue.
		foreach (var eqp in NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments) {
			int index = NGCDataBaseEquipmentInfo.GetIndexFromClass(eqp.classID);
			bool isNeedToLoad = false;
			// isNeedToLoad becomes true when an earlier entry already carries this class index,
			// and that class is then skipped.
			foreach(var ldl in loadList) {
				if ((int)(ldl.args) == index) {
					isNeedToLoad = true;
				}
			}

			if(eqp != null && eqp.isOpen && !isNeedToLoad) {
				DBCharacter tmpChaDB = NGCDataMgr.Instance.DBNCharacterDic.Get((int)eqp.classID);
				DBEquipment tmpArmorDB = NGCDataMgr.Instance.DBNEquipmentDic.Get(eqp.armorID);
				DBEquipment tmpWeaponDB = NGCDataMgr.Instance.DBNEquipmentDic.Get(eqp.weaponID);

				string path = tmpChaDB.RES_NAME;
				string armorFile = NGCResMgr.Instance.GetResStringByQuality (tmpArmorDB.Res_Name);
				string weaponFile = tmpWeaponDB.Res_Name;

				// Adding 10 marks a default-equipment entry, and LoadResultChar subtracts it
				// again, so both kinds of entry land in the same chaBaseInfo slot. For example,
				// class index 2 is sent as 12 and stored back at 2. This only works while class
				// indexes stay below 10.
				NGCResChaCustomization.LoadAllInfo info = new NGCResChaCustomization.LoadAllInfo(index + 10, // no seq.
				                                                                                 path,
				                                                                                 Vector3.zero,
				                                                                                 Vector3.zero,
				                                                                                 armorFile,
				                                                                                 weaponFile);
				loadList.Add(info);
			}
		}

		if (loadList.Count > 0) {
			// No load is requested when no class is open. LoadResultChar receives the result list.
			chaCustomization.LoadAndCreateAll(loadList, false, new DelegateResourceResultArgsFunc(this.LoadResultChar));
		}
	}

	//플레이어 캐릭터를 회전으로 설정
	public void StartRightChangeBaseCharacter() {
		// A right turn shifts both rings down by one per step, wrapping around. For example, with
		// 5 classes seqClass goes from 0,1,2,3,4 to 4,0,1,2,3, so ring position 1 now shows class
		// 0.
		for (int r_cnt=0; r_cnt<rotateCount; ++r_cnt) {
			for (int i=0; i<seqClass.Length; ++i) {
				if (--seqClass[i] < 0) {
					seqClass[i] = maxClassCount - 1;
				}
			}
			
			for (int i=0; i<seqStand.Length; ++i) {
				if (--seqStand[i] < 0) {
					seqStand[i] = maxStandCount - 1;
				}
			}
			
			for (int i=0; i<seqStand.Length; ++i) {
				// Every stand is disabled and its model rotation reset. The matching End handler
				// re-enables the selected stand when the turn finishes.
				objRotateStand[seqStand[i]].enabled = false;
				objRotateStand[seqStand[i]].resetCharModelRotate();
			}

			// When there are no more classes than stands, each model stays on its own stand and
			// only the ring turns, so re-parenting is skipped.
			if (maxClassCount <= maxStandCount) {
				continue;
			}
			
			// When classes outnumber stands, every loaded model is detached and hidden. Then only
			// the first maxStandCount ring positions get a model again.
			foreach (NGCResChaBaseInfo cB in chaBaseInfo) {
				if (cB == null) {
					continue;
				}
				cB.BaseGO.SetActive(false);
				cB.BaseGO.transform.parent = null;
			}
			
			// Ring position i gets class seqClass[i] on stand seqStand[i], reset to the axis
			// origin with unit scale and no rotation. A class with no loaded model leaves that
			// stand empty, with no animation controller.
			for (int i=0; i<seqStand.Length; ++i) {
				if (chaBaseInfo[seqClass[i]] == null) {
					lobbyAniCtrl[seqStand[i]] = null;
					continue;
				}
				chaBaseInfo[seqClass[i]].BaseGO.SetActive(true);
				chaBaseInfo[seqClass[i]].BaseGO.transform.parent = chaAxis[seqStand[i]].transform;
				chaBaseInfo[seqClass[i]].BaseGO.transform.localPosition = new Vector3(0f, 0f, 0f);
				chaBaseInfo[seqClass[i]].BaseGO.transform.localScale = new Vector3(1f, 1f, 1f);
				chaBaseInfo[seqClass[i]].BaseGO.transform.localRotation = Quaternion.identity;
				objRotateStand[seqStand[i]].rotateGameObject = chaBaseInfo[seqClass[i]].BaseGO;
				objRotateStand[seqStand[i]].rotateStand = chaStand[seqStand[i]];
				
				lobbyAniCtrl[seqStand[i]] = chaBaseInfo[seqClass[i]].BaseGO.GetComponent<LobbyAniCtrl>();
			}
		}
	}
	
	public void EndRightChangeBaseCharacter() {
		// Runs when the turn ends. The stand at the selected position is enabled and plays the
		// select animation, and every other stand idles.
		for (int i=0; i<seqStand.Length; ++i) {
			if (i == DEFAULT_SELECT_INDEX) {
				objRotateStand[seqStand[i]].enabled = true;
					
				if (lobbyAniCtrl[seqStand[i]] != null) {
					lobbyAniCtrl[seqStand[i]].SelChar(false);
				}
			} else {
				objRotateStand[seqStand[i]].enabled = false;

				if (lobbyAniCtrl[seqStand[i]] != null) {
					lobbyAniCtrl[seqStand[i]].Idle(false);
				}
			}
		}
	}
	
	public void StartLeftChangeBaseCharacter() {
		for (int r_cnt=0; r_cnt<rotateCount; ++r_cnt) {
			for (int i=0; i<seqClass.Length; ++i) {
				// Mirror of the right turn: each step shifts both rings up by one, wrapping the
				// last index to 0. For example, with 5 classes 0,1,2,3,4 becomes 1,2,3,4,0, so
				// class 2 moves into ring position 1.
				if (++seqClass[i] > maxClassCount-1) {
					seqClass[i] = 0;
				}
			}
			
			for (int i=0; i<seqStand.Length; ++i) {
				if (++seqStand[i] > maxStandCount-1) {
					seqStand[i] = 0;
				}
			}
			
			for (int i=0; i<seqStand.Length; ++i) {
				objRotateStand[seqStand[i]].enabled = false;
				objRotateStand[seqStand[i]].resetCharModelRotate();
			}
			
			// Same rule as the right turn: re-parenting only happens when classes outnumber
			// stands.
			if (maxClassCount <= maxStandCount) {
				continue;
			}
			
			foreach (NGCResChaBaseInfo cB in chaBaseInfo) {
				if (cB == null) {
					continue;
				}
				cB.BaseGO.SetActive(false);
				cB.BaseGO.transform.parent = null;
			}
			
			for (int i=0; i<seqStand.Length; ++i) {
				if (chaBaseInfo[seqClass[i]] == null) {
					lobbyAniCtrl[seqStand[i]] = null;
					continue;
				}
				chaBaseInfo[seqClass[i]].BaseGO.SetActive(true);
				chaBaseInfo[seqClass[i]].BaseGO.transform.parent = chaAxis[seqStand[i]].transform;
				chaBaseInfo[seqClass[i]].BaseGO.transform.localPosition = new Vector3(0f, 0f, 0f);
				chaBaseInfo[seqClass[i]].BaseGO.transform.localScale = new Vector3(1f, 1f, 1f);
				chaBaseInfo[seqClass[i]].BaseGO.transform.localRotation = Quaternion.identity;
				objRotateStand[seqStand[i]].rotateGameObject = chaBaseInfo[seqClass[i]].BaseGO;
				objRotateStand[seqStand[i]].rotateStand = chaStand[seqStand[i]];
				
				lobbyAniCtrl[seqStand[i]] = chaBaseInfo[seqClass[i]].BaseGO.GetComponent<LobbyAniCtrl>();
			}
		}
	}
	
	public void EndLeftChangeBaseCharacter() {
		// Same end-of-turn step as EndRightChangeBaseCharacter, applied after a left turn.
		for (int i=0; i<seqStand.Length; ++i) {
			if (i == DEFAULT_SELECT_INDEX) {
				objRotateStand[seqStand[i]].enabled = true;

				if (lobbyAniCtrl[seqStand[i]] != null) {
					lobbyAniCtrl[seqStand[i]].SelChar(false);
				}
			} else {
				objRotateStand[seqStand[i]].enabled = false;

				if (lobbyAniCtrl[seqStand[i]] != null) {
					lobbyAniCtrl[seqStand[i]].Idle(false);	//언레디
				}
			}
		}
	}
	
	/// <summary>
	/// Needs SetDataAfterCompleteDownload to have filled objRotateRoot and objRotateStand, since
	/// neither is null-checked here.
	/// </summary>
	public void EnableRotateCtrl() {
		objRotateRoot.EnableRotate = true;
		foreach (FLControlObjRotate fC in objRotateStand) {
			fC.EnableRotate = true;
		}
	}

	public void DisableRotateCtrl() {
		objRotateRoot.EnableRotate = false;
		foreach (FLControlObjRotate fC in objRotateStand) {
			fC.EnableRotate = false;
		}
	}
	
	/// <summary>
	/// An err that is null or empty means success, and args then holds the list of load results.
	/// </summary>
	private void LoadResultChar( string err, object args ) {
		if( true == string.IsNullOrEmpty( err ) ) {
			
			List<NGCResChaCustomization.LoadAllResultInfo> list = args as List<NGCResChaCustomization.LoadAllResultInfo>;
			
			foreach( NGCResChaCustomization.LoadAllResultInfo r in list ) {
				int idx = (int)r.args;
				// Removes the default-equipment marker added in LoadBaseCharacter. Indexes 3 and
				// above stay hidden until a rotate handler shows them. Lower indexes go straight
				// onto the stand and axis with the same number, are made visible, idle, and get
				// their rotation reset.
				if (idx >= 10) {
					idx -= 10;
				}
				if (idx >= 3) {
					chaBaseInfo[idx] = r.baseInfo;
					chaBaseInfo[idx].BaseGO.SetActive(false);
				} else {
					chaBaseInfo[idx] = r.baseInfo;
					chaBaseInfo[idx].BaseGO.transform.parent = chaAxis[idx].transform;
					chaBaseInfo[idx].BaseGO.transform.localPosition = new Vector3(0f, 0f, 0f);
					chaBaseInfo[idx].BaseGO.transform.localScale = new Vector3(1f, 1f, 1f);
					chaBaseInfo[idx].BaseGO.transform.localRotation = Quaternion.identity;
					chaAxis[idx].SetActive(true);
					
					lobbyAniCtrl[idx] = chaBaseInfo[idx].BaseGO.GetComponent<LobbyAniCtrl>();
					if (lobbyAniCtrl[idx] != null) {
						lobbyAniCtrl[idx].Idle(false);	//언레디
					}
					
					objRotateStand[idx].rotateGameObject = chaBaseInfo[idx].BaseGO;
					objRotateStand[idx].rotateStand = chaStand[idx];
					objRotateStand[idx].resetCharModelRotate();
				}
			}
		} else {
			// On any load error, the error is reported through the error manager and no model is
			// placed.
			NGCErrorCodeMgr.Instance.Process ((int)DefineError.ERROR_NO.LOAD_RESOURCE_CHA_MESH, null, null);
		}
	}

	public static void LoadResultScene( string err ) {
		// Completion callback for the scene resource set. On failure it reports the set error
		// code. On success it plays lobby sound 0, but only if a lobby sound component exists.
		if( false == string.IsNullOrEmpty( err ) ) {
			NGCErrorCodeMgr.Instance.Process( (int)DefineError.ERROR_NO.LOAD_RESOURCE_SET_CHARACTER, null, null );
		} else {
			if( null != ComLobbySound.root ) {
				ComLobbySound.root.PlayLobbySound(0);
			}
		}
	}

	private void ApplyShader(GameObject go) {
		ComBsShaderSilhouette comShaderSilhouette = go.AddComponent<ComBsShaderSilhouette>();
		if (comShaderSilhouette != null) {
			comShaderSilhouette.Initailize();
		}
	}
	
	private void ExitGamePopup() {
		ComNGCApp.root.ExitGamePopup ();
	}

    private void GoToLoginNotice()
    {
        // OK/Cancel popup where only OK has a handler, GoToLoginScene.
        BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.LoginScene_Popup_Move),    // Content.
		                           BSModalDlgMgr.TYPE.OKCANCEL,
		                           GoToLoginScene,
		                           null,    // No need cancel function.
		                           DefineNGCGamePlay.TEXT_ID_OK, // Confirm Btn Txt.
		                           DefineNGCGamePlay.TEXT_ID_Cancel);// Cancel Btn Txt.
    }

    private void GoToLoginScene()
    {
        // Clears the stored SID before loading the login scene resource set, with
        // ComNGCSceneLogin.LoadResultScene as the completion callback.
        NGCGameDocument.Instance.SID = string.Empty;
        NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOGIN, new DelegateResourceResultFunc(ComNGCSceneLogin.LoadResultScene), true, true);
    }
}
