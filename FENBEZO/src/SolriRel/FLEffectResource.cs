using System;
using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// 오브젝트(캐릭터, 몬스터, 스킬)가 쓰는 이펙트 목록. 리소스 로드 전에 이 이름들을 모아 한번씩 받는다.
	/// </summary>
	[Serializable]
	public class FLEffectResource
	{
		public List<FLEffectResourceInfo> list = new List<FLEffectResourceInfo>();
	}
}
