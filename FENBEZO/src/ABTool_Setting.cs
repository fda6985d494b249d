/*
 * Component that keeps the platform, the current and previous version strings, the
 * per-resource-type settings and a list of light resource infos.
 */
using UnityEngine;
using System.Collections.Generic;

public class ABTool_Setting : MonoBehaviour {

    public AssetBundleResToolDefine.PLATFORM platform;
    public string version;
    public string prevVersion;

    public List<ABTool_SettingData> data = new List<ABTool_SettingData>();
	/* 컨플릭트?? 검사 -> 툴에서만 사용하자... */
	public List<ABTool_LightResourceInfo> resInfoList = new List<ABTool_LightResourceInfo>();
}
