/*
 * Argument object carrying an intensity and a color, set once by the constructor and exposed
 * through read-only properties.
 */
using UnityEngine;

public class NGCArgsCRRevivalChange
{
	private float 	intensity;
	private Color	alphaColor;

	public NGCArgsCRRevivalChange( float intensity, Color alphaColor )
	{
		this.intensity	= intensity;
		this.alphaColor	= alphaColor;
	}

	public float Intensity
	{
		get
		{
			return	this.intensity;
		}
	}

	public Color AlphaColor
	{
		get
		{
			return	this.alphaColor;
		}
	}
}
