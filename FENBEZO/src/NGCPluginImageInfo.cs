/// <summary>
/// NGC 플러그인 이미지 정보
/// </summary>
public class NGCPluginImageInfo
{
	private byte[] m_Bytes;
	private string m_FileName;
	
	public NGCPluginImageInfo(byte[] bytes, string fileName)
	{
		m_Bytes = bytes;
		m_FileName = fileName;
	}
	
    /// <summary>
    /// 이미지 바이트
    /// </summary>
    public byte[] Bytes
    {
        get { return m_Bytes; }
    }

    /// <summary>
    /// 파일 이름
    /// </summary>
    public string FileName
    {
        get { return m_FileName; }
    }
}
