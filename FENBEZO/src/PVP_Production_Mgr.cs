using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 카드 배틀 연출 매니저.
/// makeTimeLine 으로 PVP_Production_List 의 연출 데이터를 타임라인 (PVP_Production_TimeLine) 으로 만들어
/// 매 프레임 진행하고, 키프레임들이 부르는 애니 / 이펙트 / 사운드 / 카메라 / 이벤트를 처리한다.
/// MY / ENEMY 는 현재 턴 (isMyTurn) 기준: MY = 공격하는 쪽.
/// 타임라인이 끝나면 연출 종류 (PVP_Production_List_Type) 와 함께 완료 콜백을 부른다.
/// </summary>
public class PVP_Production_Mgr : MonoBehaviour
{
	public delegate void DelegateTimeLineCompleteFunc(System.Object args);
	public delegate void DelegateEffectCollisionFunc(Vector3 colPosition_, System.Object args);
	public delegate void DelegateEventFunc(Vector3 colPosition_, System.Object args);

	public static PVP_Production_Mgr Instance = null;

	public PVP_Production_List productionList;

	public GameObject playerRoot;		// 1P (왼쪽) 카드 쪽 루트
	public GameObject enemyRoot;		// 2P (오른쪽) 카드 쪽 루트

	public GameObject damageHudPrefab;	// 데미지 숫자 (PVP_HUD_AutoDestroy)
	public GameObject healHudPrefab;	// 회복 숫자
	public Transform hudParent;

	public Camera shakeCamera;
	public AudioSource soundSource;
	public AudioSource bgmSource;

	public bool isMyTurn = true;

	private List<PVP_Production_TimeLine> timeLineList = new List<PVP_Production_TimeLine>();

	private DelegateTimeLineCompleteFunc timeLineCompleteFunc = null;
	private DelegateEffectCollisionFunc effectCollisionFunc = null;
	private DelegateEventFunc eventFunc = null;

	// camera shake
	private float shakeRemainTime = 0.0f;
	private float shakePower = 0.0f;
	private Vector3 shakeOriginPos;

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
			Instance = null;
	}

	void Update()
	{
		float deltaTime = Time.deltaTime;

		PVP_Production_TimeLine[] list = timeLineList.ToArray();
		for (int i = 0; i < list.Length; i++)
		{
			PVP_Production_TimeLine timeLine = list[i];
			if (timeLine == null)
			{
				timeLineList.Remove(timeLine);
				continue;
			}

			timeLine.process(deltaTime);
			if (!timeLine.isPlay())
			{
				timeLineList.Remove(timeLine);
				timeLine.release();
			}
		}

		UpdateCameraShake(deltaTime);
	}

	#region callback
	public void setTimeLineCompleteFunc(DelegateTimeLineCompleteFunc func_) { timeLineCompleteFunc = func_; }
	public void setEffectCollisionFunc(DelegateEffectCollisionFunc func_) { effectCollisionFunc = func_; }
	public void setEventFunc(DelegateEventFunc func_) { eventFunc = func_; }

	//! 타임라인 종료 (PVP_Production_TimeLine.release): id 는 연출 종류
	public void TimeLineCompleteFunc(int id_)
	{
		if (timeLineCompleteFunc != null)
			timeLineCompleteFunc((PVP_Production_List_Type)id_);
	}

	//! 이벤트 키프레임 ("Damage", "Heal" ...)
	public void EventFunc(string callBackMsg_)
	{
		if (eventFunc != null)
			eventFunc(GetEventPosition(callBackMsg_), callBackMsg_);
	}
	#endregion

	#region time line
	private PVP_Production_Data FindData(PVP_Production_List_Type type_)
	{
		if (productionList == null)
			return null;

		foreach (PVP_Production_Prefab_Info info in productionList.prefabList)
		{
			if (info.id == type_ && info.prefabData != null)
				return info.prefabData.data;
		}
		return null;
	}

	public void makeTimeLine(PVP_Production_List_Type type_)
	{
		PVP_Production_Data data = FindData(type_);
		if (data == null)
		{
			// 연출이 없으면 바로 끝난 것으로
			TimeLineCompleteFunc((int)type_);
			return;
		}

		GameObject obj = new GameObject("TimeLine_" + type_);
		obj.transform.parent = transform;
		PVP_Production_TimeLine timeLine = obj.AddComponent<PVP_Production_TimeLine>();
		timeLine.init(data, (int)type_);
		timeLineList.Add(timeLine);
	}

	//! 연출 중 충돌 이펙트 수 (데미지 분배용)
	public int ColCount(PVP_Production_List_Type type_)
	{
		PVP_Production_Data data = FindData(type_);
		return (data != null) ? data.collisionEffectCount : 0;
	}

	public int EventCount(PVP_Production_List_Type type_, PVP_Production_Event_Type eventType_)
	{
		PVP_Production_Data data = FindData(type_);
		if (data == null)
			return 0;

		switch (eventType_)
		{
			case PVP_Production_Event_Type.Damage:
				return data.damageEventCount;
			case PVP_Production_Event_Type.Recovery:
				return data.recoveryEventCount;
		}
		return data.damageEventCount + data.recoveryEventCount;
	}
	#endregion

	#region object
	private GameObject GetSideRoot(PVP_Production_Object_Type target_)
	{
		if (target_ == PVP_Production_Object_Type.ENEMY)
			return isMyTurn ? enemyRoot : playerRoot;
		return isMyTurn ? playerRoot : enemyRoot;
	}

	private static Transform FindChild(Transform parent_, string name_)
	{
		if (parent_.name == name_)
			return parent_;
		for (int i = 0; i < parent_.childCount; i++)
		{
			Transform found = FindChild(parent_.GetChild(i), name_);
			if (found != null)
				return found;
		}
		return null;
	}

	//! 애니 루트: 대상 쪽에서 먼저 찾고, 없으면 매니저 아래 (공용 UI)
	private GameObject FindRoot(PVP_Production_Animation_Root root_, PVP_Production_Object_Type target_)
	{
		string name = root_.ToString();
		GameObject side = GetSideRoot(target_);
		Transform found = (side != null) ? FindChild(side.transform, name) : null;
		if (found == null)
			found = FindChild(transform, name);
		return (found != null) ? found.gameObject : side;
	}

	private GameObject GetCard(PVP_Production_Object_Type target_)
	{
		return FindRoot(PVP_Production_Animation_Root.Card00, target_);
	}

	private Vector3 GetEventPosition(string callBackMsg_)
	{
		// 회복은 공격하는 쪽, 그 외 (데미지) 는 맞는 쪽
		GameObject card = GetCard(callBackMsg_ == "Heal" ? PVP_Production_Object_Type.MY : PVP_Production_Object_Type.ENEMY);
		return (card != null) ? card.transform.position : Vector3.zero;
	}

	private Animation FindAnimation(GameObject root_, string clipName_)
	{
		if (root_ == null || string.IsNullOrEmpty(clipName_))
			return null;

		Animation[] anis = root_.GetComponentsInChildren<Animation>(true);
		for (int i = 0; i < anis.Length; i++)
		{
			if (anis[i].GetClip(clipName_) != null)
				return anis[i];
		}
		return null;
	}
	#endregion

	#region key frame process
	public float getAnimationClipTime(string clipName_, PVP_Production_Object_Type target_, bool useMirror_)
	{
		Animation ani = FindAnimation(GetSideRoot(target_), clipName_);
		if (ani == null)
			ani = FindAnimation(gameObject, clipName_);
		if (ani == null)
			return 0.0f;
		return ani.GetClip(clipName_).length;
	}

	public void playAnimation(string clipName_, PVP_Production_Animation_Root root_, PVP_Production_Object_Type target_, bool useMirror_, bool fixedPosition_, string callBackMsg_)
	{
		GameObject obj = FindRoot(root_, target_);
		if (obj == null)
			return;

		obj.SetActive(true);

		// 반대편 (2P) 은 좌우를 뒤집어서
		if (useMirror_ && !fixedPosition_)
		{
			Vector3 scale = obj.transform.localScale;
			scale.x = Mathf.Abs(scale.x) * (isMyTurn ? 1.0f : -1.0f);
			obj.transform.localScale = scale;
		}

		Animation ani = FindAnimation(obj, clipName_);
		if (ani != null)
			ani.Play(clipName_);
	}

	public void cardDieProcess(string clipName_, PVP_Production_Animation_Root root_, PVP_Production_Object_Type target_)
	{
		GameObject obj = FindRoot(root_, target_);
		Animation ani = FindAnimation(obj, clipName_);
		if (ani != null)
			ani.Play(clipName_);
	}

	public void playEffect(int resourceID_, PVP_Production_Object_Type target_, string callBackMsg_, bool fixedPosition_)
	{
		GameObject src = GetCard(target_);
		if (src == null)
			return;

		bool mirror = !isMyTurn;
		if (fixedPosition_)
		{
			SolriRel.FLEffectMgr.Instance.MakeEffect(resourceID_, src, src, null, EffectComplete, callBackMsg_, mirror);
		}
		else
		{
			GameObject dest = GetCard(target_ == PVP_Production_Object_Type.MY ? PVP_Production_Object_Type.ENEMY : PVP_Production_Object_Type.MY);
			SolriRel.FLEffectMgr.Instance.MakeEffect(resourceID_, src, src, dest, 0.0f, null, EffectComplete, callBackMsg_, mirror);
		}
	}

	//! 이펙트가 끝나면 (대상에 닿으면) "msg1+msg2" 각각을 충돌로 알린다.
	private void EffectComplete(FLComEffectProcess effectProcess_, object args_)
	{
		string msg = args_ as string;
		if (string.IsNullOrEmpty(msg) || effectCollisionFunc == null)
			return;

		string[] msgs = msg.Split('+');
		for (int i = 0; i < msgs.Length; i++)
		{
			if (string.IsNullOrEmpty(msgs[i]))
				continue;
			effectCollisionFunc(GetEventPosition(msgs[i]), msgs[i]);
		}
	}

	//! 카메라 흔들기: { 세기, 시간 }
	public void CameraShakeFunc(object[] args_)
	{
		Camera cam = (shakeCamera != null) ? shakeCamera : Camera.main;
		if (cam == null || args_ == null || args_.Length < 2)
			return;

		float power = 0.0f;
		float time = 0.0f;
		float.TryParse(args_[0] as string, out power);
		float.TryParse(args_[1] as string, out time);
		if (time <= 0.0f)
			return;

		if (shakeRemainTime <= 0.0f)
			shakeOriginPos = cam.transform.localPosition;
		shakeCamera = cam;
		shakePower = power;
		shakeRemainTime = time;
	}

	private void UpdateCameraShake(float deltaTime_)
	{
		if (shakeRemainTime <= 0.0f || shakeCamera == null)
			return;

		shakeRemainTime -= deltaTime_;
		if (shakeRemainTime <= 0.0f)
		{
			shakeCamera.transform.localPosition = shakeOriginPos;
			return;
		}

		Vector3 offset = new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower), 0.0f);
		shakeCamera.transform.localPosition = shakeOriginPos + offset;
	}

	private AudioClip FindSound(string fileName_)
	{
		PVP_Sound_Data sound = null;
		if (NGCDataMgr.Instance.DBPvPSoundDic == null || !NGCDataMgr.Instance.DBPvPSoundDic.Dic.TryGetValue(fileName_, out sound))
			return null;
		return sound.sourceClip;
	}

	public void playSound(string fileName_)
	{
		AudioClip clip = FindSound(fileName_);
		if (clip != null && soundSource != null)
			soundSource.PlayOneShot(clip);
	}

	public void playSoundBGM(string fileName_)
	{
		AudioClip clip = FindSound(fileName_);
		if (clip == null || bgmSource == null)
			return;

		bgmSource.clip = clip;
		bgmSource.loop = true;
		bgmSource.Play();
	}
	#endregion

	#region hud
	public void ShowDamage(int damage_, Vector3 pos_)
	{
		ShowHud(damageHudPrefab, damage_, pos_);
	}

	public void ShowHeal(int heal_, Vector3 pos_)
	{
		ShowHud(healHudPrefab, heal_, pos_);
	}

	private void ShowHud(GameObject prefab_, int value_, Vector3 pos_)
	{
		if (prefab_ == null)
			return;

		GameObject hud = Instantiate(prefab_) as GameObject;
		hud.transform.parent = (hudParent != null) ? hudParent : transform;
		hud.transform.position = pos_;
		hud.transform.localScale = prefab_.transform.localScale;
		hud.SetActive(true);

		UILabel label = hud.GetComponentInChildren<UILabel>();
		if (label != null)
			label.text = value_.ToString();
	}
	#endregion
}
