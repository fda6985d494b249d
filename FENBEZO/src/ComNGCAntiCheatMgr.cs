using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

//=========================================
// Anti Cheat Function 들을 추가시키기 위
// 한 클래스
//=========================================
public class ComNGCAntiCheatMgr : MonoBehaviour {

    //=========================================
    // Private
    //=========================================

    // 게임 시작 직후 시간을 UTC 시간으로 얻음
    static private System.DateTime gameStartBaseTime;
    // 게임 시작 직후 앱 시간 값
    static private float gameStartAppTime;


    //=========================================
    // NGUI_EDIT : 이 부분만 제외시키면 된다.
    //=========================================
    void Start()
    {
        // The new instances only pick the overload; every key set here is static to its type, so
        // these four calls re-key all later obscured values of each type.
        SetNewCryptoKey(new ObscuredInt());
        SetNewCryptoKey(new ObscuredLong());
        SetNewCryptoKey(new ObscuredFloat());
        SetNewCryptoKey(new ObscuredBool());
    }

    //=========================================
    // 스피드핵이 발동되면 호출 되는 함수
    //=========================================
    void OnSpeedHackDetected()
    {
        // NGUI_EDIT
        ComNGCApp.root.Terminate();
    }

    //=========================================
    // 인젝션이 발동되면 호출 되는 함수
    //=========================================
    void OnInjectionDetected()
    {
        // NGUI_EDIT
        ComNGCApp.root.Terminate();
    }

    // ObscuredInt 류의 함수들은 사실 연산 성능이 떨어질 수 밖에 없기 때문에,
    // 사용자가 직접 keyGeneration - 1000 부터 keyGeneration + 1000 까지 범위
    // 에서 랜덤하게 사용할 수 있도록 강제시킴으로써 검색 속도에 의한 성능 개
    // 선 효과를 넣는다.
    public static void SetNewCryptoKey(ObscuredInt obscuredValue)
    {
        // The integer Random.Range excludes its upper bound, so the key is drawn from -1000 to
        // 999.
        ObscuredInt.SetNewCryptoKey(UnityEngine.Random.Range(-1000, 1000));
    }
    public static void SetNewCryptoKey(ObscuredLong obscuredValue)
    {
        ObscuredLong.SetNewCryptoKey(UnityEngine.Random.Range(-1000, 1000));
    }
    public static void SetNewCryptoKey(ObscuredFloat obscuredValue)
    {
        ObscuredFloat.SetNewCryptoKey(UnityEngine.Random.Range(-1000, 1000));
    }
    public static void SetNewCryptoKey(ObscuredBool obscuredValue)
    {
        // Random.Range(0, 255) yields 0 to 254, which always fits in a byte, so Convert.ToByte
        // cannot overflow here.
        ObscuredBool.SetNewCryptoKey(Convert.ToByte(UnityEngine.Random.Range(0, 255)));
    }
    //----------
    public static void ApplyNewCryptoKey(ObscuredInt obscuredValue, bool isNewKey = true)
    {
    }
    public static void ApplyNewCryptoKey(ObscuredLong obscuredValue, bool isNewKey = true)
    {
    }
    public static void ApplyNewCryptoKey(ObscuredFloat obscuredValue, bool isNewKey = true)
    {
    }
    public static void ApplyNewCryptoKey(ObscuredBool obscuredValue, bool isNewKey = true)
    {
    }

    //=========================================
    // 게임 시간의 시작(게임 시작 직후)이 되는 시점을 UTC의 시간으로 얻음
    //=========================================
    public static void SetGameStartTime()
    {
        gameStartBaseTime = System.DateTime.UtcNow;
        gameStartAppTime = Time.time;
    }

    //=========================================
    // ** 타임핵 검사용 **
    //
    // 게임 시간의 끝(리턴 이벤트 등)이 되는 시점을 UTC의 시간으로 얻어서,
    // SetGameStartTime() 호출 이후부터 현재까지 몇 초가 지났는지 얻음.
    // 
    // 주의 : 이 함수는 폐쇄형 서버 등에서 고차원적 타임핵 검사 등의 한정적 목적에만
    //        사용할 수 있으며, 시스템의 시각이 바뀌었을 경우에는 동작하지 않는다.
    //        * 소수점을 제외한 초 단위 시간 값 리턴
    //=========================================
    public static long GetGameEndBaseTimeTick()
    {
        System.DateTime gameEndBaseTime = System.DateTime.UtcNow;
        // Subtracting two UTC stamps ignores time-zone and daylight changes, but a manual change
        // to the system clock is still counted.
        TimeSpan diff = gameEndBaseTime - gameStartBaseTime;
        // A tick is 100 ns, so there are 10,000,000 ticks per second and integer division drops
        // the fraction. For example, 907,000,000 ticks gives 90 s. A negative span truncates
        // toward zero.
        return diff.Ticks / 10000000;
    }

    //=========================================
    // ** 서버에서 타임핵 검사용 **
    //
    // 게임 시간의 끝(리턴 이벤트 등)이 되는 시점까지의 앱 시간을 구해서,
    // SetGameStartTime() 호출 이후부터 현재까지 몇 초가 지났는지 얻음.
    //
    // 주의 : 이 함수는 폐쇄형 서버 등에서 시스템의 시각이 바뀌었는지 확인하는
    //        데에 사용할 수 있으며, 저차원 타임핵은 이 함수로 검사할 수 없다.
    //        * 소수점을 제외한 초 단위 시간 값 리턴
    //=========================================
    public static long GetGameEndAppTimeTick()
    {
        // Time.time counts scaled game seconds since the app started, so it moves with
        // Time.timeScale and not with the system clock.
        float gameEndAppTime = Time.time;
        float diff = gameEndAppTime - gameStartAppTime;
        // The (int) cast already drops the fraction, so 125.9 s becomes 125. The TimeSpan round
        // trip then returns that same 125.
        TimeSpan gameDiff = new TimeSpan(0, 0, (int)diff);
        return gameDiff.Ticks / 10000000;
    }
}
