/*
 * Framework-wide log entry points.
 */
using UnityEngine;

namespace SolriRel
{
    public static class SolriRelCore
    {
        public static void DebugLogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
