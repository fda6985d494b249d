using UnityEngine;

namespace SolriRel
{
	/// <summary>
	/// 이펙트(투사체 등)의 충돌 처리. FLEffectMgr 가 충돌을 받아 여기로 넘기고, 게임 쪽에서 판정을 구현한다.
	/// </summary>
	public abstract class FLProjectileCollideProcess
	{
		// 트리거 충돌 (Collider)
		public abstract void Collide(GameObject srcGO, GameObject other, Collider collider, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args);
		
		// 물리 충돌 (Collision)
		public abstract void Collide(GameObject srcGO, GameObject other, Collision collision, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args);
		
		// 충돌에서 벗어남
		public abstract void CollideExit(GameObject srcGO, GameObject other, FLEffectInfo effectInfo, FLComEffectProcess effectProcess, object args);
	}
}
