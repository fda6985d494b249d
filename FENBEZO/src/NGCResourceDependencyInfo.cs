/*
 * Serializable group of asset names that share one asset type; the constructor sets only the type,
 * and the name list starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class NGCResourceDependencyInfo
{
    public SolriRel.FL_ASSET_TYPE assetType;
    public List<string> assetNameList = new List<string>();

    public NGCResourceDependencyInfo(SolriRel.FL_ASSET_TYPE assetType)
    {
        this.assetType = assetType;
    }
}
