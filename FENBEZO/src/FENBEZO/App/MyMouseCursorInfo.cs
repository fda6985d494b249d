/*
 * Serializable cursor description holding an index, a hit point, a texture with its size, and a
 * particle prefab.
 */
using UnityEngine;

namespace FENBEZO.App {
	// ==============================================
	[System.Serializable]
	public class MyMouseCursorInfo {
		public int idx;
		
		public Vector2 hitPoint;
		
		// ------------------------------
		// mouse image
		public Texture texture;
		public Vector2 textureSize;
		
		public GameObject particlePrefab;
	}
}
