using System.Collections.Generic;

public class VersionInfo
{
	public int contents;
	public int client;
	public int chatting;
	public int pvp;
	public int resource;
	public int server;

	public int buildCount;
	
	#region Structure
	public VersionInfo()
	{
	}
	#endregion

	#region Method
	/// <summary>
	/// 클라이언트/채팅/pvp/리소스/서버 버전을 string 배열로 리턴합니다.
	/// </summary>
	public string[] GetVersionInfoToArray()
	{
		List<string> versionArray = new List<string>();
		versionArray.Add(client.ToString());
		versionArray.Add(chatting.ToString());
		versionArray.Add(pvp.ToString());
		versionArray.Add(resource.ToString());
		versionArray.Add(server.ToString());
		return versionArray.ToArray();
	}

	/// <summary>
	/// 전체버전을 string으로 리턴합니다
	/// </summary>
	public string GetVersion()
	{
		return string.Format("{0}.{1}.{2}.{3}.{4}", client, chatting, pvp, resource, server);
	}

	/// <summary>
	/// 화면에 보여줄 클라이언트 버전을 리턴한다.
	/// </summary>
	public string GetClientVersion()
	{
		return string.Format("v{0}.{1:D3}(build ver.{2})", contents, client, buildCount);
	}

	/// <summary>
	/// NGCGameDefine의 SAVE_NGC_VERSION에 사용하는 버전정보.
	/// 컨텐츠별 규칙이 적용된다. SAVE_NGC_VERSION 주석 참고.
	/// </summary>
	public int GetContentsVersion()
	{
		int contentsVersion = contents * 1000 + client;

		return contentsVersion;
	}
	#endregion

	#region Property
	#endregion
}
