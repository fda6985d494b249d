// Stand-in for the Unity engine (UnityEngine.Renderer and its kinds): nothing is drawn; the renderer keeps
// its materials and flags so the scripts that set and read them work.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { if (m_Materials.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); }
		}

		// Like Unity, reading material gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0 || m_Materials[0] == null) return null;
				if (!m_Materials[0].m_IsInstance) m_Materials[0] = new Material(m_Materials[0]) { m_IsInstance = true };
				return m_Materials[0];
			}
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				for (int i = 0; i < m_Materials.Length; i++)
					if (m_Materials[i] != null && !m_Materials[i].m_IsInstance) m_Materials[i] = new Material(m_Materials[i]) { m_IsInstance = true };
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
		public Transform[] bones { get; set; } = new Transform[0];
	}
}
