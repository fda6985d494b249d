// Stand-in for the Unity engine (UnityEngine.LayerMask): a bit mask of layers, with Unity's built-in layer
// names (0 Default, 1 TransparentFX, 2 Ignore Raycast, 4 Water, 5 UI); other layers have no name here.
using System;

namespace UnityEngine
{
	[Serializable]
	public struct LayerMask
	{
		int m_Mask;

		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		public int value { get { return m_Mask; } set { m_Mask = value; } }

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
	}
}
