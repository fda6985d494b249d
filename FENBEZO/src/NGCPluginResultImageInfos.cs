using System.Collections.Generic;

/// <summary>
/// NGC 플러그인 이미지 정보들
/// </summary>
public class NGCPluginResultImageInfos
{
	private List<NGCPluginImageInfo>	m_Infos = new List<NGCPluginImageInfo>();
	
	/// <summary>
	/// 개수
	/// </summary>
	public int Count
	{
		get { return m_Infos.Count; }
	}
	
	/// <summary>
	/// 이미지 정보 리스트
	/// </summary>
	public List<NGCPluginImageInfo> Infos
	{
		get { return m_Infos; }
	}
}
