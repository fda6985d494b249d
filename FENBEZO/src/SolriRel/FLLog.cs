/*
 * Editor-only logging entry points for game code plus an Assert.Test hook; every method is
 * Conditional on UNITY_EDITOR, so calls and their argument expressions vanish from other builds.
 */
using UnityEngine;

using System;
using System.Diagnostics;


namespace SolriRel
{
    /// <summary>
    /// ログ通過点としてゲーム内で使用する
    /// </summary>
    public class FLLog
    {
        [Conditional("UNITY_EDITOR")]
        public static void UnityDebugLog( System.Object content )
        {
            String content_string = System.Convert.ToString( content );
            // The object is converted to a string only to measure it: under 65536 characters the
            // original object is logged, otherwise a fixed notice replaces it, e.g. a
            // 70000-character dump prints just the notice.
            if (content_string.Length < (64*1024))
            {
                UnityEngine.Debug.Log(content);
            }
            else
            {
                UnityEngine.Debug.Log("log length over - 65536");
            }
        }

        [Conditional("UNITY_EDITOR")]
        public static void UnityDebugWarring(System.Object content)
        {
        }

        [Conditional("UNITY_EDITOR")]
        public static void UnityDebugError(System.Object content)
        {
        }

        [Conditional("UNITY_EDITOR")]
        public static void UnityEditorLog(System.Object content)
        {
        }
    }

    /// <summary>
    /// ログ通過点としてゲーム内で使用する
    /// </summary>
    public class Assert
    {
        /// <summary>
        /// 比較チェック(comparison = false / message = メッセージ)
        /// </summary>
        [Conditional("UNITY_EDITOR")]
		public static void Test( bool comparison, string message )
        {
            if ( comparison == false )
            {
            }
        }

        // 比較チェック(comparison = false / objTarget = 評価対象物(マウスでクリックすると開く場所が選択される) / message = メッセージ)
        [Conditional("UNITY_EDITOR")]
        public static void Test(bool comparison, string message, GameObject objTarget)
        {
            if (comparison == false)
            {
            }
        }
    }
}
