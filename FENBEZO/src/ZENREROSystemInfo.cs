using UnityEngine;

// 이 데이터를 가지고 시스템 오브젝트가 생성 된다.
[System.Serializable]
public class ZENREROChatServerInfo
{
    public bool isUseMyIpPort = false;  // 운영 빌드에서는 false로 배포합니다.

    public string ip;
    public int port;
}

[System.Serializable]
public class ZENREROSystemInfo
{
    // ----- 체킹 -----
    public bool isCreateSystemInfo = false; // C#에서 바이너리 읽어서 배열에 넣을지 체크
    public bool isCreateResourceCheck = false; // 리스소 로드 체크 다이얼로그를 뜨게 하는지 체크

    // ----- 시간 -----
    public float gameTickTime = 0.1f;

    // ----- FPS -----
    public bool isViewFPS = false;
    public Vector3 viewFPSPos;
}
