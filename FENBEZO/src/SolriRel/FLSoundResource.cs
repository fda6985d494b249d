using System;
using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// 오브젝트(캐릭터, 몬스터, 스킬)가 쓰는 사운드 뱅크 이름 목록.
	/// </summary>
	[Serializable]
	public class FLSoundResource
	{
		public List<string> list = new List<string>();
	}
}
