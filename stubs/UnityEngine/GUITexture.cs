// Stand-in for the Unity engine (UnityEngine.GUITexture, legacy): a screen-space picture; nothing is drawn.
namespace UnityEngine
{
	public sealed class GUITexture : Behaviour
	{
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset { get; set; }
	}
}
