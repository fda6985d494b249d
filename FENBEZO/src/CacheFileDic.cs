using System.Collections.Generic;

/// <summary>
/// 파일명 -> 캐시 파일 메타정보 테이블.
/// 버전 순으로 읽은 메타 파일을 차례로 Set 하므로, 같은 파일명은 나중(새 버전)에 읽은 정보로 바뀐다.
/// </summary>
public class CacheFileDic
{
	private Dictionary<string, CacheFileInfo> dic = new Dictionary<string, CacheFileInfo>();

	public bool ContainsKey(string fileName)
	{
		return dic.ContainsKey(fileName);
	}

	public CacheFileInfo Get(string fileName)
	{
		CacheFileInfo info = null;
		dic.TryGetValue(fileName, out info);
		return info;
	}

	/// <summary>
	/// 등록한다. isKeepExist 가 true 면 이미 있는 파일명은 바꾸지 않는다.
	/// </summary>
	public void Set(bool isKeepExist, string fileName, int version, uint crc)
	{
		if (isKeepExist && dic.ContainsKey(fileName))
		{
			return;
		}

		dic[fileName] = new CacheFileInfo(fileName, version, crc);
	}

	public void Destroy()
	{
		dic.Clear();
	}
}
