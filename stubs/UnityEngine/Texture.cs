// Stand-in for the Unity engine (Texture, Texture2D): sizes and pixels are kept in memory;
// nothing is uploaded to a GPU. LoadImage reads the size from PNG/JPEG headers.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width, m_Height;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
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

		public void SetPixels32(Color32[] colors)
		{
			for (int i = 0; i < colors.Length && i < m_Pixels.Length; i++) m_Pixels[i] = colors[i];
		}

		public void Apply() { }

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
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
	}
}
