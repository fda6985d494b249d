/*
 * Serializable data holders for a unit's hit-effect offsets, death effect, absorb reference object
 * and attacked-sound index.
 */
using UnityEngine;

[System.Serializable]
public class BSUnitEffectComInfo
{
	public float damageOffsetZ;
	public float damageOffsetY;
	
	public int dieEffectID;
	
	public GameObject createaAbsorbStandardGO;
}

[System.Serializable]
public class BSUnitSoundComInfo
{
	public int attackedSoundIdx;
}
