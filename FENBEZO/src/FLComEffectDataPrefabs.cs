/*
 * Component holding an effect list and an effect prefab list.
 */
using UnityEngine;


[AddComponentMenu("SolriRel/Effect/FLComEffectDataPrefabs")]
public class FLComEffectDataPrefabs : MonoBehaviour
{	
	public FLComEffectList effect;
	public FLComEffectPrefabList effectPrefab;
}
