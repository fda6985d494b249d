/*
 * Inspector-edited component holding a patch version, a target platform, and patch file lists
 * named common, low, middle and high.
 */
using UnityEngine;
using System.Collections.Generic;

using static AssetBundleResToolDefine;

public class PatchManageTool_Settings : MonoBehaviour
{
    public int version;
    public PLATFORM platform;

    public List<PatchManageTool_Data> commonList;
    public List<PatchManageTool_Data> lowList;
    public List<PatchManageTool_Data> middleList;
    public List<PatchManageTool_Data> highList;
}
