using UnityEngine;
using System.Collections.Generic;
using SolriRel;

#if UNITY_WINRT
using FLComEffectCollider = SolriRel.FLComEffectCollider;
using DelegateCompleteFunc = SolriRel.DelegateCompleteFunc;
using FLEffectInfo = SolriRel.FLEffectInfo;
using FLEffectProcessChildInfo = SolriRel.FLEffectProcessChildInfo;
#endif

public abstract class FLComEffectProcess : MonoBehaviour
{
	public const string DESTROY_MSG = "RMSDestroyEffect";
	public int soundID;                      //! 소리 id
	public int linkEffectID;       //! 연결 이펙트 id

	protected bool isSendMsgWhenDestroy = false;


	protected List<GameObject> collidedObjectList = new List<GameObject>();

	protected FLEffectInfo effectInfo;

	protected GameObject srcGO;
	protected Vector3 srcPos;
	protected GameObject targetGO;
	protected float targetMidPoint;
	protected object args;

	protected FLComPivot goEffectMgr;

	protected bool isPos = false;


	protected List<FLComEffectCollider> flColList;

	//Complete 관련.
	protected object completeArgs;
	protected DelegateCompleteFunc completeFunc;

	protected bool isChildRotate = false;

	public FLEffectInfo EffectInfo { get { return effectInfo; } }
	public GameObject SrcGO { get { return srcGO; } }
	public object Args { get { return args; } }

	public bool IsSendMsgWhenDestroy { set { isSendMsgWhenDestroy = value; } }

	public List<GameObject> CollidedObjectList { get { return collidedObjectList; } }

	//--------------------------------------------------------------------------------
	//
	//! @brief	초기화
	//!
	protected abstract bool OnInitialize();


	//--------------------------------------------------------------------------------
	//
	//! @brief	초기화
	//!
	public bool Initialize(FLEffectInfo effectInfo, GameObject srcGO, GameObject targetGO, float targetMidPoint, object args, DelegateCompleteFunc completeFunc = null, object completeArgs = null, bool isChildRotate = false)
	{
		isSendMsgWhenDestroy = false;
		isPos = false;
		this.srcGO = srcGO;
		this.targetGO = targetGO;
		this.effectInfo = effectInfo;
		this.targetMidPoint = targetMidPoint;
		this.args = args;
		this.completeFunc = completeFunc;
		this.completeArgs = completeArgs;
		this.isChildRotate = isChildRotate;
		
		return OnInitialize();
	}


	//--------------------------------------------------------------------------------
	//
	//! @brief	초기화
	//!
	public bool Initialize(FLEffectInfo effectInfo, GameObject srcGO, Vector3 srcPos, GameObject targetGO, float targetMidPoint, object args, DelegateCompleteFunc completeFunc = null, object completeArgs = null, bool isChildRotate = false)
	{
		isSendMsgWhenDestroy = false;
		isPos = true;
		this.srcGO = srcGO;
		this.srcPos = srcPos;
		this.targetGO = targetGO;
		this.effectInfo = effectInfo;
		this.targetMidPoint = targetMidPoint;
		this.args = args;
		this.completeFunc = completeFunc;
		this.completeArgs = completeArgs;
		this.isChildRotate = isChildRotate;

		return OnInitialize();
	}


	//--------------------------------------------------------------------------------
	//
	//! @brief	파괴
	//!
	public virtual void Destory()
	{
		GameObject.Destroy(this.gameObject);
	}


	//--------------------------------------------------------------------------------
	//
	//! @brief	충돌 된 객체 리스트에 넣기
	//!
	public void AddCollidedObjectList(GameObject obj)
	{
		collidedObjectList.Add(obj);
	}


	//--------------------------------------------------------------------------------
	//
	//! @brief	충돌 된 객체 리스트에 있음
	//!
	public bool ContainCollidedObject(GameObject obj)
	{
		return collidedObjectList.Contains(obj);
	}


	//--------------------------------------------------------------------------------
	//
	//! @brief	충돌 된 객체 리스트에서 제거
	//!
	public bool DeleteCollidedObject(GameObject obj)
	{
		return collidedObjectList.Remove(obj);
	}

	//--------------------------------------------------------------------------------
	//
	//! @brief	OnDestroy Msg 메시지 보냄
	//!
	public void OnDestroy()
	{
		if ((true == isSendMsgWhenDestroy) && (null != srcGO))
		{
			srcGO.SendMessage(DESTROY_MSG, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void AddEffectCollider(GameObject effectGO)
	{
		if (flColList == null)
		{
			flColList = new List<FLComEffectCollider>();
		}

		FLComEffectCollider comCol = effectGO.GetComponentInChildren<FLComEffectCollider>();
		if (comCol != null)
		{
			comCol.Initialize(this, srcGO, effectInfo, args);

			flColList.Add(comCol);
		}
	}
}
