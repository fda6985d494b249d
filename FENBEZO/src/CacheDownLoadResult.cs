using UnityEngine;

/// <summary>
/// 캐시 파일 다운로드 결과. 실패면 ErrorMsg, 성공이면 받은 번들(bnudle).
/// 캐시로 받는 원본이 없는 경우(에셋번들 로드가 아닐 때)는 에러도 번들도 없다.
/// </summary>
public class CacheDownLoadResult
{
	public string ErrorMsg;
	public AssetBundle bnudle;

	/// <summary>
	/// 받은 번들의 mainAsset. 번들이 없으면 null.
	/// </summary>
	public Object GetObject()
	{
		if (bnudle == null)
		{
			return null;
		}

		return bnudle.mainAsset;
	}

	public void Destroy()
	{
		if (bnudle != null)
		{
			bnudle.Unload(true);
			bnudle = null;
		}
	}
}
