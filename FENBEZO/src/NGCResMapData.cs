using System;
using System.Collections.Generic;

/// <summary>
/// 맵 하나를 로드할 때 필요한 리소스 이름 (MapData_&lt;id&gt; 프리팹의 ComNGCDBResMapData 가 가진다).
/// 맵 프로세스 셋의 MapData 로 넘어가서 씬, 환경 프리팹, 사운드, 이펙트, 투사체 로드에 쓰인다.
/// </summary>
[Serializable]
public class NGCResMapData
{
	public string sceneAssetName;							// 맵 씬
	public string envPrefabAssetName;						// 맵 환경 프리팹
	public List<string> audioClipList = new List<string>();	// 맵 사운드
	public List<string> fxList = new List<string>();		// 맵 이펙트
	public List<string> projectileList = new List<string>();	// 맵 투사체
}
