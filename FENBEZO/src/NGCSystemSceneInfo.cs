/*
 * Per-scene data pairing a scene ID and name with a lightmap setting, which writes its probes,
 * mode and optional single lightmap into Unity's global LightmapSettings.
 */
using UnityEngine;

[System.Serializable]
public class NGCLightmapSetting
{
	public bool                 enabled;
	public ColorSpace           bakedColorSpace;
	public Texture2D            lightmap;
	public LightmapsMode        lightmapsMode;
	public LightProbes          lightProbes;

	public void ApplyLightmapSetting()
	{
		// Disabled settings leave the global lightmap state untouched.
		if ( this.enabled == false ) return;
		LightmapSettings.lightProbes 		= this.lightProbes;
		LightmapSettings.lightmapsMode 		= this.lightmapsMode;
		if ( this.lightmap != null ) 
		{
			// Replaces every existing lightmap with a single entry, so only index 0 remains.
			LightmapSettings.lightmaps 		= new LightmapData[]{ new LightmapData() { lightmap = this.lightmap } };
			LightmapSettings.bakedColorSpace  	= this.bakedColorSpace;
		}
	}
}

[System.Serializable]
public class NGCSystemSceneInfo
{
	public DefineSystem.NGC_SCENE_ID sceneID;
    public string sceneName = null;
	public NGCLightmapSetting lightmapSetting;
}
