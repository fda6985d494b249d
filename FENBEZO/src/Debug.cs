/*
 * Global-namespace static Debug class that forwards to UnityEngine.Debug and takes its place for
 * unqualified uses of Debug. Because of the Conditional attribute, calls to the logging, drawing
 * and Assert methods are removed at compile time unless UNITY_EDITOR is defined for the calling
 * code, and their argument expressions are then not evaluated either. isDebugBuild and Break carry
 * no attribute and stay in every build.
 */
using System;
using System.Diagnostics;

public static class Debug
{
    public static bool isDebugBuild
    {
        get { return UnityEngine.Debug.isDebugBuild; }
    }

    #region LOG
    [Conditional("UNITY_EDITOR")]
    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    [Conditional("UNITY_EDITOR")]
    public static void Log(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.Log(message, context);
    }
    #endregion

    #region LOG ERROR
    [Conditional("UNITY_EDITOR")]
    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }

    [Conditional("UNITY_EDITOR")]
    public static void LogError(object message, UnityEngine.Object context)
    {
        UnityEngine.Debug.LogError(message, context);
    }
    #endregion

    #region LOG WARNING
    //--------------------------------------------------------
    [Conditional("UNITY_EDITOR")]
    public static void LogWarning(object message)
    {
        // ToString is called on message before forwarding, so unlike Log this needs a non-null
        // message.
        String str = message.ToString();
        UnityEngine.Debug.LogWarning(str);
    }

    //--------------------------------------------------------
    [Conditional("UNITY_EDITOR")]
    public static void LogWarning(object message, UnityEngine.Object context)
    {
        String str = message.ToString();
        UnityEngine.Debug.LogWarning(str, context);
    }
    #endregion

    #region DRAW LINE
    [Conditional("UNITY_EDITOR")]
    public static void DrawLine(UnityEngine.Vector3 start, UnityEngine.Vector3 end, UnityEngine.Color color = new UnityEngine.Color(), float duration = 0.0f, bool depthTest = true)
    {
        // When the caller gives no color, the default is an all-zero Color struct, which is black
        // with zero alpha.
        UnityEngine.Debug.DrawLine(start, end, color, duration, depthTest);
    }

    [Conditional("UNITY_EDITOR")]
    public static void DrawRay(UnityEngine.Vector3 start, UnityEngine.Vector3 dir, UnityEngine.Color color = new UnityEngine.Color(), float duration = 0.0f, bool depthTest = true)
    {
        UnityEngine.Debug.DrawRay(start, dir, color, duration, depthTest);
    }
    #endregion

    [Conditional("UNITY_EDITOR")]
    public static void Assert(bool condition)
    {
        if (condition == false)
        {
            // A failed check throws a bare Exception with no message instead of logging; in builds
            // without UNITY_EDITOR the call and its condition disappear entirely.
            throw new Exception();
        }
    }

    public static void Break()
    {
        UnityEngine.Debug.Break();
    }
}
