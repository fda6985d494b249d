/*
 * Serializable FX entry that names an asset and its dependencies, plus a comparer that orders
 * entries by asset name.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class NGCResourceDataFX 
{
    public string fxAssetName;
    public List<NGCResourceDependencyInfo> dependencyList = new List<NGCResourceDependencyInfo>();
}

public class NGCResourceDataFXComparer : IComparer<NGCResourceDataFX> 
{
	public int Compare( NGCResourceDataFX x, NGCResourceDataFX y) 
        {	
            // String.CompareTo is culture-sensitive; a null name on x throws
            // NullReferenceException.
            return x.fxAssetName.CompareTo(y.fxAssetName);
        }	
}
