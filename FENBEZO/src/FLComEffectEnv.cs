/*
 * Stores effect objects in a list and returns one by index, or null if the index is out of range.
 */
using UnityEngine;

public class FLComEffectEnv : MonoBehaviour {
	public System.Collections.Generic.List<GameObject>	effectList = new System.Collections.Generic.List<GameObject>();

	public GameObject Find( int idx )
    {
        if( idx >= 0 && idx < effectList.Count )
        {
            return effectList[ idx ];
        }
        
        return null;
    }

}
