/*
 * Shows the frames per second at a screen position, measured over half-second intervals.
 */
using UnityEngine;

namespace SolriRel
{
    public class ComHUDFPS : MonoBehaviour
    {
        const float UPDATE_INTERVAL = 0.5f;

        private Vector3 viewPos;
        private float lastTime;
        private int frames;
        private string fpsText = string.Empty;

        public bool Init(Vector3 viewPos)
        {
            this.viewPos = viewPos;
            this.lastTime = Time.realtimeSinceStartup;
            this.frames = 0;
            return true;
        }

        void Update()
        {
            frames++;
            float now = Time.realtimeSinceStartup;
            if (now - lastTime >= UPDATE_INTERVAL)
            {
                fpsText = string.Format("{0:F1} FPS", frames / (now - lastTime));
                frames = 0;
                lastTime = now;
            }
        }

        void OnGUI()
        {
            GUI.Label(new Rect(viewPos.x, viewPos.y, 150.0f, 25.0f), fpsText);
        }
    }
}
