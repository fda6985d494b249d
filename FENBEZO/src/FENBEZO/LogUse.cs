using UnityEngine;
using System.Diagnostics;

namespace FENBEZO
{
	/// <summary>
	/// 로그를 사용하는 클래스
	/// </summary>
    public class LogUse
    {   
        public LogUse()
        {
        }

		/// <summary>
		/// 로그 기능의 사용 여부 (false면 아무런 기능을 하지 않는다.)
		/// </summary>
		/// <param name="flag">true or false</param>
        [Conditional("UNITY_EDITOR")]
        public static void IsUse( bool flag )
        {
            LogMgr.Instance.IsUse(flag);   
        }
        
		/// <summary>
		/// 로그 기능의 사용
		/// </summary>
		/// <param name='pos'>
		/// 로그 키! 메뉴별, 함수별 등으로 정해서 사용해 주세요.
		/// </param>
		/// <param name='title'>
		/// 로그 파일의 제목. 로그 파일 이름 : 년_월_일_제목.log(예: 2012_11_20_CharSystem.log)
		/// </param>
        [Conditional("UNITY_EDITOR")]
        public static void Add(int pos, string title)
        {
            LogMgr.Instance.Add(pos, title);
        }
        
		/// <summary>
		/// 로그 기능을 켬
		/// </summary>
		/// <param name='pos'>
		/// 로그 키
		/// </param>
        [Conditional("UNITY_EDITOR")]
        public static void On(int pos)
        {
            LogMgr.Instance.On(pos);
        }
        
		/// <summary>
		/// 로그 기능을 끔
		/// </summary>
		/// <param name='pos'>
		/// 로그 키
		/// </param>
        [Conditional("UNITY_EDITOR")]
        public static void Off(int pos)
        {
            LogMgr.Instance.Off(pos);
        }
        
		/// <summary>
		/// 종료 시 꼭 호출해 주세요
		/// </summary>
        [Conditional("UNITY_EDITOR")]
        public static void Release()
        {
            LogMgr.Instance.Release();
        }
        
		/// <summary>
		/// 로그 메시지를 남길때 호출
		/// </summary>
		/// <param name='pos'>
		/// 로그 키
		/// </param>
		/// <param name='isWrite'>
		/// Is write.
		/// </param>
		/// <param name='content'>
		/// Content.
		/// </param>
        [Conditional("UNITY_EDITOR")]
        public static void Write(int pos, bool isWrite, string content)
        {
            if (isWrite == true)
            {   
                LogMgr.Instance.Write(pos, content);
            }
        }
        
		/// <summary>
		/// 위와 동일
		/// </summary>
		/// <param name='pos'>
		/// 로그 키
		/// </param>
		/// <param name='content'>
		/// 로그 메시지 내용
		/// </param>
        [Conditional("UNITY_EDITOR")]
        public static void Write(int pos, string content)
        {
            LogMgr.Instance.Write(pos, content);
        }

        

        // Unity Log
        [Conditional("UNITY_EDITOR")]
        [Conditional("UNITY_WEBPLAYER")]
        public static void UnityDebugLog(object content)
        {
            UnityEngine.Debug.Log(content);
        }        

        [Conditional("UNITY_EDITOR")]
        public static void UnityDebugLogOnEditor(object content)
        {
            UnityEngine.Debug.Log(content);
        }

        [Conditional("UNITY_EDITOR")]
        public static void UnityDebugWarring(object content)
        {
            UnityEngine.Debug.LogWarning(content);
        }
        
        [Conditional("UNITY_EDITOR")]
        public static void UnityDebugError(object content)
        {
            UnityEngine.Debug.LogError(content);
        }
    }
}
