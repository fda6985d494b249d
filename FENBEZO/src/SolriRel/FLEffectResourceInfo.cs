using System;

namespace SolriRel
{
	/// <summary>
	/// 오브젝트가 쓰는 이펙트(또는 투사체) 프리팹 하나.
	/// </summary>
	[Serializable]
	public class FLEffectResourceInfo
	{
		public string effectName;
	}
}
