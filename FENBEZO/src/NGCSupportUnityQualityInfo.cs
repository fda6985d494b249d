/*
 * A serializable record of which quality levels are supported, kept in a bool array indexed by
 * OPTION_QUALITY; the constructor sets only the High and Low slots and leaves any other slots
 * false.
 */
using UnityEngine;

[System.Serializable]
public class NGCSupportUnityQualityInfo {
	
	private bool[] m_IsSupportQuality = new bool[(int)DefineNGCGamePlay.OPTION_QUALITY.Max];
	
	public NGCSupportUnityQualityInfo(bool isSupportHighUnityQuality, 
			bool isSupportLowUnityQuality)
	{
		m_IsSupportQuality[(int)DefineNGCGamePlay.OPTION_QUALITY.High] = 
			isSupportHighUnityQuality;
		m_IsSupportQuality[(int)DefineNGCGamePlay.OPTION_QUALITY.Low] = 
			isSupportLowUnityQuality;
	}
	public bool IsSupportHighUnityQuality
	{
		get {
			return m_IsSupportQuality[(int)DefineNGCGamePlay.OPTION_QUALITY.High];
		}
	}
	public bool IsSupportLowUnityQuality
	{
		get {
			return m_IsSupportQuality[(int)DefineNGCGamePlay.OPTION_QUALITY.Low];
		}
	}
	/// <summary>
	/// Returns the internal array itself, so writing through it changes this object.
	/// </summary>
	public bool[] IsSupportQuality
	{
		get {
			return m_IsSupportQuality;
		}
	}
}
