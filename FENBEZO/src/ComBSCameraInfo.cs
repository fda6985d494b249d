using UnityEngine;

[System.Serializable]
public class BSQViewCameraInfo
{
	public bool		isUseZoom;
	public bool		isFollowPlayer = true;
	
	public Quaternion		rotation;
	public Vector3			distanceFromPlayer = Vector3.zero;
	
	public float moveDamping = 2.0f;
	public float heightDamping = 2.0f;
}

[System.Serializable]
public class BSTPSViewCameraInfo
{
	public bool	isFollowPlayer = true;
	
	public float distance = 10.0f;					// 플레이어와 지금 위치의 거리
	public float height = 5.0f;						// 카메라가 보는 높이
	public float lookTargetHeight = 5.0f;			// 플레이어의 높이
	
	// y축 회전(화면을 돌릴때 '<'히 하였냐 '>'하게 하였냐의 차이)
	public float heightDamping = 2.0f;
	// x축 회전
	public float rotationDamping = 3.0f;
	
	// 카메라와 바라보는 방향의 차이가 이 각도 이하면 도는것을 멈춘다.
	public float stopAngleWhenLookRotateInTps = 5.0f;
	// 플레이어를 보는 방향이 바뀔때 도는 최대 초(회전량에 따라 이 시간보다 짧아질수도있다.)
	public float maxTimeWhenLookRotateInTps = 2.0f;
	// heightDamping와 rotationDamping이 최대 사이즈까지 증가하는 량
	public float damping = 0.1f;
	// 이 size로 heightDamping이 Lerp된다.
	public float maxHeightDamping = 2.0f;
	// 이 size로 rotationDamping이 Lerp된다.
	public float maxRotationDamping = 2.0f;
}

//----------------------------------------------------------
// class ComBSCameraInfo
//----------------------------------------------------------
[AddComponentMenu("BS/Camera/ComBSCameraInfo")]
public class ComBSCameraInfo:MonoBehaviour
{
	public BSQViewCameraInfo qViewCameraInfo = new BSQViewCameraInfo();
	public BSTPSViewCameraInfo tpsViewCameraInfo = new BSTPSViewCameraInfo();
}
