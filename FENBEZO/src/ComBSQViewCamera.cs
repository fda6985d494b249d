using UnityEngine;

//-------------------------------------------
// class ComBSQViewCamera
//-------------------------------------------
// BS QView(탑뷰)카메라
//-------------------------------------------
[AddComponentMenu("BS/Camera/ComBSQViewCamera")]
public class ComBSQViewCamera : MonoBehaviour
{
	public GameObject		targetObj;
	// 초기값을 카메라 위치를 쓰느냐 데이터를 쓰느냐
	public bool isDistance;
	
	public BSQViewCameraInfo data; 
	public float zoomIncValue;
	public float zoomMax;
	public float zoomMin;
	private float zoomCurValue;
	
	private Vector3			distanceFromPlayer;
	private bool			isStopHeight;
	
	private float viewAngle;
	private bool isCallInitialize = false;
	private bool isUpdateStop = false;
	public bool isUseSystemData = true;
	public bool IsUpdateStop
	{
		get{return isUpdateStop;}
		set{isUpdateStop = value;}
	}
	
	public float ViewAngle
	{
		get{return viewAngle;}
	}
	
	// BS Q뷰
	// - 카메라 Yaw는 고정이다.
	// - 플레이어가 움직일때의 카메라 위치는 기존에 플레이어와 벌어진 길이만큼이다. => moveDamping으로 변동 가능
	// 	 (새로 걸음을 쳐서 카메라가 플레이어를 따라 갈때는 moveDamping으로 제어)
	// - Jump할때 카메라 Height변화를 없앤다. => heightDamping으로 변동 가능
	// 	 (새로 걸음을 쳐서 카메라가 플레이어를 따라 갈때는 moveDamping으로 제어)
	// - Jump이홋에 플레이어가 내려와서 새로 걸음을 칠경우 카메라 Height변화가 있다.
	//------------------------------------------------------
	// GameObject 초기 입력
	//------------------------------------------------------
	public void Initialize( GameObject targetObj )
	{
		data = NGCDataMgr.Instance.QViewCameraInfo;
		
		this.gameObject.AddComponent<CameraShake>();
		
		this.targetObj = targetObj;
		
		if ( targetObj == null ) {
			return ;
		}
		
		if( isDistance == false )
			SetDistance();
		else
		{
			distanceFromPlayer = data.distanceFromPlayer;
			transform.position = targetObj.transform.position - data.distanceFromPlayer;
			transform.rotation = data.rotation;
		}
		
		viewAngle = transform.rotation.eulerAngles.y;
		
		zoomCurValue = 0;
		
		isCallInitialize = true;
	}
	
	//------------------------------------------------------
	// 플레이어와의 거리 재설정
	//------------------------------------------------------
	public void SetPositionFromTarget()
	{
		if( targetObj == null )
			targetObj = GameObject.FindGameObjectWithTag("MainPlayer");

		distanceFromPlayer = data.distanceFromPlayer;
		
	}
	
	// 카메라 바로적용
	public void LookTarget()
	{
		transform.position = targetObj.transform.position - data.distanceFromPlayer;
		transform.rotation = data.rotation;
	}
	
	//------------------------------------------------------
	// 플레이어 포지션이 바뀜에 따라 카메라도 이동
	//------------------------------------------------------
	private void FollowPlayer()
	{
		// 사거리거리를 카메라 거리로 세팅했을경우 캐릭터 키만큼만 뛰면
		// 카메라의 회전은 lerp가 전부 돌았기 때문에 카메라시를 가리게 된다.(특수하게 취소기를 쓸경우)
		
		// 1. 달릴때
		// 카메라 회전에 따른 이동()는 제거.
		
		if( isStopHeight == true)
		{
			Vector3 targetPosition = targetObj.transform.position - distanceFromPlayer; 
			targetPosition.y = transform.position.y;
			
			transform.position = Vector3.Lerp(transform.position, targetPosition, data.moveDamping);
		}
		else
		{
			transform.position = Vector3.Lerp(transform.position, targetObj.transform.position - distanceFromPlayer, data.moveDamping);
			transform.rotation = Quaternion.Lerp(transform.rotation, data.rotation, data.moveDamping);
		}
	}
	
	//------------------------------------------------------
	// 카메라랑 플레이어간에 거리 조조
	//------------------------------------------------------
	// 3D Max에서 모델을 세팅할때 플레이어와 카메라간의 거리를 잡은뒤 콜을함.
	public void SetDistance()
	{
		data.distanceFromPlayer = targetObj.transform.position - transform.position;

		distanceFromPlayer = data.distanceFromPlayer;
		
		data.rotation = transform.rotation;
	}
	
	private void LateUpdate()
	{
		// 플레이어의 움직임에 따라 추적
		if ( isCallInitialize == true && data.isFollowPlayer == true && IsUpdateStop == false) {
			FollowPlayer();
		}
	}
	
	//------------------------------------------------------
	// Zoom In 
	//------------------------------------------------------
	private void Zoom ()
	{
		if ( targetObj != null && data.isUseZoom == true )
		{
			float zoom = Input.GetAxis("Mouse ScrollWheel") * 20;
			if ( zoom != 0 )
			{
				if (zoom > 0) {
					transform.Translate(0.0f, 0.0f, zoom);
					distanceFromPlayer = targetObj.transform.position - transform.position;
				}
				else if (zoom < 0) {
					transform.Translate (0.0f, 0.0f, zoom);
					distanceFromPlayer = targetObj.transform.position - transform.position;
				}
			}
		}
	}
	public void Zoom(bool magnify)
	{
		if ( targetObj != null && data.isUseZoom == true )
		{
			if(magnify == true && zoomMax > zoomCurValue)
			{
				camera.fieldOfView -= zoomIncValue;
				zoomCurValue += zoomIncValue;
			}
			else if(magnify == false && zoomMin < zoomCurValue)
			{
				camera.fieldOfView += zoomIncValue;
				zoomCurValue -= zoomIncValue;
			}
		}
	}
	
	private void KeyInput()
    { 
		if (Input.GetKeyDown("1")){
			Zoom(true);
        }
		else if (Input.GetKeyDown("2")){
			Zoom(false);
        }
    }
}
