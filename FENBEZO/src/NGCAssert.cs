/*
 * Calls to TestAndExit compile only when UNITY_EDITOR is defined, and its body is empty.
 */
using UnityEngine;

public class NGCAssert
{
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	public static void TestAndExit(bool comparison, string message)
	{
	}

}
