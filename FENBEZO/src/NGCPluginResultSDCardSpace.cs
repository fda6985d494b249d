///<summary>
/// NGC 플러그인 SDCard 공간 정보
/// </summary>
public class NGCPluginResultSDCardSpace
{
	private long m_SpaceKB;
	private long m_SpaceMB;
	private long m_SpaceGB;
	
	public NGCPluginResultSDCardSpace(long spaceKB_, long spaceMB_, long spaceGB_) 
	{
		m_SpaceKB = spaceKB_;
		m_SpaceMB = spaceMB_;
		m_SpaceGB = spaceGB_;
	}
	
	/// <summary>
	/// SD 카드 사이즈 KB
	/// </summary>
	public long SpaceKB
	{
		get { return m_SpaceKB; }
	}
	
	/// <summary>
	/// SD 카드 사이즈 MB
	/// </summary>
	public long SpaceMB
	{
		get { return m_SpaceMB; }
	}
		
	/// <summary>
	/// SD 카드 사이즈 GB
	/// </summary>
	public long SpaceGB
	{
		get { return m_SpaceGB; }
	}
}
