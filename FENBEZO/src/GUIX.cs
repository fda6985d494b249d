/*
 * IMGUI helpers. ScrollData holds one scroll view's viewport (position), content area, current
 * scroll offset and which scroll bars it shows.
 */
using UnityEngine;

public static class GUIX
{
    [System.Serializable]
    public class ScrollData
    {
        public Rect position;
        public Rect contentRect;
        public Vector2 scrollPosition = Vector2.zero;
        public bool useHorizontal = false;
        public bool useVertical = true;
    }
}
