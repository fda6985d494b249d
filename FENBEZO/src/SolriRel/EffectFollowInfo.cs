/*
 * Groups a pivot object, a source object and a pivot offset, all set by the constructor.
 */
using UnityEngine;

namespace SolriRel
{
	public class EffectFollowInfo
	{
		public GameObject pivotGO;
		public GameObject srcGO;
		public Vector3 pivotOffset;
		
		public EffectFollowInfo(GameObject pivotGO, GameObject srcGO, Vector3 pivotOffset)
		{
			this.pivotGO = pivotGO;
			this.srcGO = srcGO;
			this.pivotOffset = pivotOffset;
		}
	}
}
