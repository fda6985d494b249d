/// <summary>
/// NGC 플러그인 값들 정보
/// </summary>
public class NGCPluginResultMemoryInfos 
{
	
	private long m_TotalMemory;
	private long m_MaxMemory;
	private long m_FreeMemory;
	private long m_AllocatedMemory;
	
	public NGCPluginResultMemoryInfos(long totalMemory, long maxMemory, long freeMemory, long allocatedMemory)
	{
		m_TotalMemory = totalMemory;
		m_MaxMemory = maxMemory;
		m_FreeMemory = freeMemory;
		m_AllocatedMemory = allocatedMemory;
	}
	
	/// <summary>
	/// 총 메모리
	/// </summary>
	public long TotalMemory
	{
		get { return m_TotalMemory; }
	}
	
	/// <summary>
	/// 최대 메모리
	/// </summary>
	public long MaxMemory
	{
		get { return m_MaxMemory; }
	}
	
	/// <summary>
	/// Free 메모리
	/// </summary>
	public long FreeMemory
	{
		get { return m_FreeMemory; }
	}
		
	/// <summary>
	/// 할당된 메모리
	/// </summary>
	public long AllocatedMemory
	{
		get { return m_AllocatedMemory; }
	}
}
