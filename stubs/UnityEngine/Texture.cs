// Stand-in for the Unity engine (Texture, Texture2D, RenderTexture): sizes and pixels are kept in memory;
// nothing is uploaded to a GPU. LoadImage reads the size from PNG/JPEG headers.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width, m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
	}

	public class Texture2D : Texture
	{
		Color32[] m_Pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
			this.format = format;
			m_Pixels = new Color32[Math.Max(0, width * height)];
		}

		public TextureFormat format { get; private set; }

		public Color GetPixel(int x, int y)
		{
			if (m_Width == 0 || m_Height == 0) return Color.clear;
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return m_Pixels[y * m_Width + x];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
			m_Pixels[y * m_Width + x] = color;
		}

		public Color[] GetPixels()
		{
			Color[] result = new Color[m_Pixels.Length];
			for (int i = 0; i < result.Length; i++) result[i] = m_Pixels[i];
			return result;
		}

		public void SetPixels(Color[] colors)
		{
			for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i];
		}

		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }

		public void SetPixels32(Color32[] colors)
		{
			for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i];
		}

		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color32[Math.Max(0, width * height)];
			return true;
		}

		// Takes the image's size from its PNG or JPEG header; the pixels are not decoded.
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ImageSize(data, out w, out h))
			{
				Resize(8, 8);
				return false;
			}
			Resize(w, h);
			return true;
		}

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null) return false;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length > 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte marker = d[i + 1];
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xC3)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		public byte[] EncodeToPNG() { return new byte[0]; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; }
		public bool Create() { return true; }
		public void Release() { }
		public static RenderTexture active { get; set; }
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		RGBA4444 = 13,
		BGRA32 = 14,
		PVRTC_RGB2 = 30,
		PVRTC_RGBA2 = 31,
		PVRTC_RGB4 = 32,
		PVRTC_RGBA4 = 33,
		ETC_RGB4 = 34,
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2,
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1,
	}
}
