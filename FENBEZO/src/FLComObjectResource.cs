using UnityEngine;
using SolriRel;

/// <summary>
/// 캐릭터, 몬스터 프리팹에 붙어서 그 오브젝트가 쓰는 이펙트, 투사체, 사운드 이름을 가진다.
/// 리소스 프로세스는 로드된 프리팹에서 이 목록을 모아 해당 리소스를 받는다.
/// </summary>
[AddComponentMenu("SolriRel/Resource/FLComObjectResource")]
public class FLComObjectResource : MonoBehaviour
{
	public FLEffectResource effectResource = new FLEffectResource();
	public FLEffectResource projectileResource = new FLEffectResource();
	public FLSoundResource soundResource = new FLSoundResource();
}
