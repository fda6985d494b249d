// Stand-in for the Unity engine (UnityEngine.Material, UnityEngine.Shader): property values are kept and read
// back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		internal bool m_IsInstance;
		Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
			renderQueue = source.renderQueue;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		T Get<T>(string name, T fallback)
		{
			object v;
			return m_Properties.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public bool HasProperty(string propertyName) { return m_Properties.ContainsKey(propertyName); }

		public void SetColor(string propertyName, Color color) { m_Properties[propertyName] = color; }
		public Color GetColor(string propertyName) { return Get(propertyName, Color.white); }
		public void SetFloat(string propertyName, float value) { m_Properties[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get(propertyName, 0f); }
		public void SetVector(string propertyName, Vector4 vector) { m_Properties[propertyName] = vector; }
		public void SetTexture(string propertyName, Texture texture) { m_Properties[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Properties[propertyName + "_ST_Offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get(propertyName + "_ST_Offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Properties[propertyName + "_ST_Scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get(propertyName + "_ST_Scale", Vector2.one); }

		internal override Object CloneStandalone()
		{
			return new Material(this);
		}
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		Shader(string name) { this.name = name; }

		// Every shader name is known: there is no renderer to miss one.
		public static Shader Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s)) s_Shaders[name] = s = new Shader(name);
			return s;
		}
	}
}
