using UnityEngine;

[System.Serializable]
public class BSControlHomingData
{
	public bool isUseHoming; // 인터페이스를 통한 ON/OFF 변수
	public float stopAngle; // 고개를 돌렸을 때 멈추는 각도
	public float distance; // 홈잉 발동 거리
	public float angleRange; // 홈잉 인식 각도
	public float angleSpeedPerSec; // 초당 회전 각 속도
}

[System.Serializable]
public class BSQViewControlData
{
	public float rotateSpeed = 0.8f;
}

[System.Serializable]
public class BSTPSControlData
{
	public float rotateSpeeFleeAtTPS = 0.8f;
}

[System.Serializable]
public class BSControlMoveAreaData
{
	public Vector2 areaRateBaseLeftBottom;
	public Vector2 defaultCenterPosRate; // 가운데 이동 포지션 값
}

[System.Serializable]
public class BSControlData
{
	public BSQViewControlData qviewControlData = new BSQViewControlData();
	public BSTPSControlData tpsControlData = new BSTPSControlData();
	public BSControlHomingData homingData = new BSControlHomingData();
	public BSControlMoveAreaData moveAreaData = new BSControlMoveAreaData();
}


[AddComponentMenu("BS/Control/ComBSControlData")]
public class ComBSControlData : MonoBehaviour
{
	public BSControlData controlData = new BSControlData();
}
