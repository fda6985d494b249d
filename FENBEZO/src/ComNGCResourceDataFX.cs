/*
 * Component holding FX resource entries; Sort orders them in place by asset name using
 * NGCResourceDataFXComparer.
 */
using UnityEngine;
using System.Collections.Generic;


[AddComponentMenu( "BS/SystemData/Resource/FX" )]
public class ComNGCResourceDataFX : MonoBehaviour 
{
	public List<NGCResourceDataFX> fxList = new List<NGCResourceDataFX>();
	
	public void Sort() 
	{
		fxList.Sort( new NGCResourceDataFXComparer() );
	}	
}
