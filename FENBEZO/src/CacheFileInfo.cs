/// <summary>
/// 캐시 파일 하나의 메타정보 (BuildCacheFileInfo_&lt;version&gt;.txt 의 한 줄 : 파일명,버전,crc).
/// </summary>
public class CacheFileInfo
{
	public string fileName;
	public int version;
	public uint crc;

	public CacheFileInfo(string fileName, int version, uint crc)
	{
		this.fileName = fileName;
		this.version = version;
		this.crc = crc;
	}
}
