/*
 * On Awake, spawns a HUD text object from the prefab under the HUD root and sets up its text
 * component with the main and UI cameras. Follow mode is applied only when that setup returns
 * true.
 */
using UnityEngine;
using SolriRel;

[AddComponentMenu( "BS/Game/System/HudHitText" )]
public class ComBSUIHudHitText : MonoBehaviour
{
    public GameObject prefab;
	public Transform target;
	public bool isFollowTarget;
	public bool isUITarget = false;

	FLComHudText hudText;
	public FLComHudText HudText { get { return hudText; } }

    void Awake() {
        // With no HUD root there is nowhere to attach the text, so the component removes itself
        // and HudText stays null.
        if(HUDRoot.go == null) {
            Destroy(this);
            return;
        }
        GameObject go = NGUITools.AddChild(HUDRoot.go, prefab);
		
		hudText = go.GetComponentInChildren<FLComHudText>();
		
		if ( hudText.Initialize( isUITarget,
	                            ComBSSceneDataMgr.root.MainCameraGO,
	                            ComBSSceneDataMgr.root.UICameraGO )
		) {
			hudText.SetFollowTarget( isFollowTarget );
		}
    }
	
	public void Destory()
	{
		hudText.Destory();
	}
	
}
