/*
 * Pauses and resumes everything that runs on Unity's game time by setting Time.timeScale to 0 and
 * back to the scale it had when it was paused.
 */
using UnityEngine;

namespace SolriRel
{
    public static class MyUtilUnitySystem
    {
        private static bool isPause = false;
        private static float savedTimeScale = 1.0f;

        public static void PauseFuntionWtihUnityTime()
        {
            if (isPause)
            {
                return;
            }

            isPause = true;
            savedTimeScale = Time.timeScale;
            Time.timeScale = 0.0f;
        }

        public static void ResumeFuntionWtihUnityTime()
        {
            if (!isPause)
            {
                return;
            }

            isPause = false;
            Time.timeScale = savedTimeScale;
        }
    }
}
