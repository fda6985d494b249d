using UnityEngine;

// BS TPS 뷰
// - 카메라 Yaw는 제자리
// - 플레이어가 움직일때의 카메라 위치는 기존에 플레이어와 벌어진 길이만큼이다. => moveDamping으로 변동 가능
// - Jump할때 카메라 Height변화를 없앤다. => heightDamping으로 변동 가능
//------------------------------------------------------
// class ComBSTPSViewCamera
//------------------------------------------------------
// BS TPS뷰
// - 처음 Game으로 초기화 되면 isStop는 false값이 돼서 플레이어에 따라가는 카메라가 된다.
// - isStop이 true가 되면 카메라 타겟 LookTarget에 따라 카메라가 움직이는 카메라가 된다.
//------------------------------------------------------
[AddComponentMenu("BS/Camera/ComBSTPSViewCamera")]
public class ComBSTPSViewCamera : MonoBehaviour
{
	public Transform target;					// 캐릭터의 Transform
	
	// 지금 진행 방향과 다른 방향으로 카메라도 돌리고 싶을때 LookTarget를 만들어서 call
	public Transform lookTarget;
	bool	isStop = true;
	bool	isKeepLookTarget;
	Vector3 targetPosWhenStop = Vector3.zero;
	
	private Vector3 dir;
	private bool isCallInitialize = false;
	
	public BSTPSViewCameraInfo data;
	
	public bool IsUpdateStop
	{
		get{return isUpdateStop;}
		set{isUpdateStop = value;}
	}
	
	public bool IsKeepLookTarget
	{
		get{return isKeepLookTarget;}
	}
	
	//------------------------------------------------------
	// LookTarget 세팅
	//------------------------------------------------------
	public void SetLookTarget( Transform lookTarget )
	{
		this.lookTarget = lookTarget;
		
		dir = lookTarget.position - target.position;
		
		// 캐릭터 위치와 방향벡터의 높이를 맞춘다.
		dir = new Vector3(dir.x, 0, dir.z);
		dir.Normalize();
		
		heightDamping = data.heightDamping;
		rotationDamping = data.rotationDamping;
	}
	
	//------------------------------------------------------
	// 카메라가 플레이어 따라가는여부(보통 false)
	//------------------------------------------------------
	public bool IsStop
	{
		set
		{
			isStop = value;
			
			heightDamping = data.heightDamping;
			rotationDamping = data.rotationDamping;
			
			targetPosWhenStop = target.position;
			
			if ( lookTarget != null && IsStop == false )
			{
				dir = lookTarget.position - target.position;
				
				// 캐릭터 위치와 방향벡터의 높이를 맞춘다.
				dir = new Vector3(dir.x, 0, dir.z);
				dir.Normalize();			
			}

		}
		get
		{
			return isStop;
		}
	}

	//------------------------------------------------------
	// 초기화
	//------------------------------------------------------
	public void Initialize()
	{
		data = NGCDataMgr.Instance.TPSViewCameraInfo;

		isCallInitialize = true;
		
		isStop = false;
	}
	//------------------------------------------------------
	// 점프
	//------------------------------------------------------
	public bool isJump;
	
	//------------------------------------------------------
	// Camera가 켜질때 
	//------------------------------------------------------
	void OnEnable()
	{
		// Stop상태에서 한번 On/Off를 하면서 카메라 각도가 고정하여 Off하여도 다시 플레이어를 쫒아다니도록한다.
		isStop = false;
	}
	
	//------------------------------------------------------
	// 플레이어 보는방향 LERP하며 카메라도 이에 따라 위치 변경
	//------------------------------------------------------
	public void RotateLookTarget()
	{
		heightDamping = data.heightDamping;
		rotationDamping = data.rotationDamping;
		
		endTimeWhenRotateTarget = Time.time + data.maxTimeWhenLookRotateInTps;
		
		isRotateTarget = true;
		
		lookWhenRotateTarget = lookTarget.position - target.position;
	}
	
	Vector3 lookWhenRotateTarget;
	bool isRotateTarget = false;
	
	float endTimeWhenRotateTarget;
	float heightDamping;
	float rotationDamping;
	bool isUpdateStop = false;

	void UpdateRotate()
	{
		// 카메라 거리는 player.position와 lookTarget.position로 구한다.
		Vector3 dir = lookTarget.position - target.position;
		dir = new Vector3(dir.x, 0, dir.z);
		dir.Normalize();
		
		//. 높이
		heightDamping = Mathf.Lerp(heightDamping, data.maxHeightDamping, data.damping);
		
		Vector3 oldPos = transform.position;
		
		transform.position = Vector3.Lerp(transform.position, target.position + (dir * -data.distance) + new Vector3(0, data.height, 0), heightDamping);
		
		if(oldPos == transform.position && SolriRel.MyMath.IsEqual(heightDamping, data.maxHeightDamping))
		{
			heightDamping = data.heightDamping;
		}
		
		// 카메라 회전 : 보는 방향으로 Lerp하면서 회전
		Vector3 lookAtPosition =
		new Vector3(target.position.x, target.position.y + data.lookTargetHeight, target.position.z)
		- transform.position;
		
		rotationDamping = Mathf.Lerp(rotationDamping, data.maxRotationDamping, data.rotationDamping);
		
		Quaternion oldRot = transform.rotation;
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookAtPosition), rotationDamping);
		
		if(oldRot == transform.rotation && SolriRel.MyMath.IsEqual(rotationDamping, data.maxRotationDamping))
		{
			rotationDamping = data.rotationDamping;
		}
		
		// 카메라의 바라보는 방향벡터와 target.position에서 lookTarget.position로 향하는 방향벡터의 아크탄젠트 값을 구한다.
		// 반지름차이때매 0,z와 x,z로 차이를 구함.
		float angle = Vector2.Angle(
			new Vector2(lookWhenRotateTarget.x, lookWhenRotateTarget.z),
			new Vector2(transform.forward.x, transform.forward.z));
		
		if(angle < data.stopAngleWhenLookRotateInTps ||
			endTimeWhenRotateTarget <= Time.time)
		{
			isRotateTarget = false;
			
			// 카메라 거리는 player.position와 lookTarget.position로 구한다.
			if ( lookTarget != null )
			{
				this.dir = lookTarget.position - target.position;
				
				// 캐릭터 위치와 방향벡터의 높이를 맞춘다.
				this.dir = new Vector3(this.dir.x, 0, this.dir.z);
				this.dir.Normalize();			
			}
		}
	}
	
	void Update()
	{
		// IsStop상태(카메라 각도가 고정되어 있는)가 아닐때 카메라는 플레이어한테 따라붙는다.
		if ( data.isFollowPlayer == true && IsUpdateStop == false) 
		{
			if(isRotateTarget)
				UpdateRotate();
			else
				FollowPlayer();
		}
	}
	//------------------------------------------------------
	// 플레이어가 움직일경우 Lerp를 통해 카메라를 순간적이 아닌 일정각도만큼 따라가게(회전이 자연스럽게) 한다.
	//------------------------------------------------------
	private void FollowPlayer()
	{
		// lookTarget을 통한 플레이어를 보는 방향이 있을때.
		if( isCallInitialize == false ) return;
		
		if(isKeepLookTarget == false)
		{
			// 카메라는 고정되어있고 카메라가 보는 방향을 상하좌우좌우로만 움직이는 possq같은류의 카메라 모드 일경우.
			if ( IsStop )
			{
				// 카메라 회전 : 항상 보는 방향은 같다
				Vector3 stopDir = lookTarget.position - target.position;
				stopDir = new Vector3(stopDir.x, 0, stopDir.z);
				stopDir.Normalize();
				Vector3 pos = target.position + (stopDir * -data.distance) + new Vector3(0, data.height, 0);
				
				float dis = target.position.y - targetPosWhenStop.y;
				
				transform.position = Vector3.Lerp(transform.position, new Vector3(pos.x, pos.y + dis, pos.z), data.heightDamping);
				
				// 방향을 보고 있다고 생각하는 점을 중심으로 바라보는 방향을 회전
				Vector3 lookAtPosition =
				new Vector3(lookTarget.position.x, target.position.y + data.lookTargetHeight, lookTarget.position.z)
				- transform.position;
				
				float roll = transform.rotation.eulerAngles.x;
				
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(new Vector3(lookAtPosition.x, lookAtPosition.y, lookAtPosition.z )), data.rotationDamping);
				
				transform.rotation = Quaternion.Euler(roll, transform.rotation.eulerAngles.y, transform.rotation.eulerAngles.z);
			}
			else
			{
				// 카메라 회전 : 항상 보는 방향은 같다
				transform.position = Vector3.Lerp(transform.position, target.position + (dir * -data.distance) + new Vector3(0, data.height, 0), data.heightDamping);

				// 방향을 보고 있다고 생각하는 점을 중심으로 바라보는 방향을 회전
				Vector3 lookAtPosition =
				new Vector3(target.position.x, target.position.y + data.lookTargetHeight, target.position.z) 
				- transform.position;

				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(lookAtPosition), data.rotationDamping);
			}
		}
		else
		{
		// 2. 멈춰있는상황
			if ( IsStop )
			{
				heightDamping = Mathf.Lerp(heightDamping, data.maxHeightDamping, data.damping);
				if(SolriRel.MyMath.IsEqual(heightDamping, data.maxHeightDamping))
				{
					heightDamping = data.heightDamping;
				}
				
				transform.position = Vector3.Lerp( transform.position, target.position + (dir * -data.distance) + new Vector3(0, data.height, 0), heightDamping );

				Vector3 lookAtPosition =
				new Vector3(target.position.x, target.position.y + data.lookTargetHeight, target.position.z) 
				- transform.position;

				rotationDamping = Mathf.Lerp(rotationDamping, data.maxRotationDamping, data.damping);
				if(SolriRel.MyMath.IsEqual(rotationDamping, data.maxRotationDamping))
				{
					rotationDamping = data.rotationDamping;
				}
				
				transform.rotation = Quaternion.Lerp( transform.rotation, Quaternion.LookRotation( lookAtPosition ), rotationDamping );
			}
		// 2. 달릴때
			else
			{
				// 카메라 거리는 player.position와 lookTarget.position로 구한다.
				// 캐릭터 위치와 방향벡터의 높이를 맞춘다.
				Vector3 runDir = lookTarget.position - target.position;
				runDir = new Vector3(runDir.x, 0, runDir.z);
				runDir.Normalize();
				//. 높이
				heightDamping = Mathf.Lerp(heightDamping, data.maxHeightDamping, data.damping);
				Vector3 oldPos = transform.position;
				transform.position = Vector3.Lerp( transform.position, target.position + (runDir * -data.distance) + new Vector3(0, data.height, 0), data.heightDamping );
				
				if(oldPos == transform.position && SolriRel.MyMath.IsEqual(heightDamping, data.maxHeightDamping))
				{
					heightDamping = data.heightDamping;
				}
				
				// 카메라 회전 : 보는 방향으로 Lerp하면서 회전
				Vector3 lookAtPosition =
				new Vector3(target.position.x, target.position.y + data.lookTargetHeight, target.position.z) 
				- transform.position;
				
				rotationDamping = Mathf.Lerp(rotationDamping, data.maxRotationDamping, data.damping);
				Quaternion oldRot = transform.rotation;
				transform.rotation = Quaternion.Lerp( transform.rotation, Quaternion.LookRotation( lookAtPosition ), rotationDamping );
				
				if(oldRot == transform.rotation && SolriRel.MyMath.IsEqual(rotationDamping, data.maxRotationDamping))
				{
					rotationDamping = data.rotationDamping;
				}
			}
		}
	}
	
	private void RecvMsgJumpStart()
	{
		isJump = true;
	}
	
	private void RecvMsgJumpEnd()
	{
		isJump = false;
	}
	
	public void RecvMsgJump(bool isJump)
	{
		this.isJump = isJump;
	}
}
