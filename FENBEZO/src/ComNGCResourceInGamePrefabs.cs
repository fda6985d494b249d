/*
 * Component that groups references to the FX, map and character-base resource components, so all
 * three can be reached from one object.
 */
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Resource/InGamePrefabs" )]
public class ComNGCResourceInGamePrefabs : MonoBehaviour 
{		
	public ComNGCResourceDataFX fxPrefab;
    public ComNGCResourceDataMap mapPrefab;
    public ComNGCResourceDataChaBase chaBasePrefab;
}
