/*
 * Holds the lobby friend placement values and the background texture, reachable through a static
 * root set in Awake and cleared on destroy. SetBGTexture hands the background to the app's lobby
 * background manager.
 */
using UnityEngine;

public class ComNGCSceneLobbyFriendRoot : MonoBehaviour 
{
	public static ComNGCSceneLobbyFriendRoot root;
	// inspector
    public FLControlObjRotate friendRootWithUIGO;
	public Vector3 friendPos;
	public Vector3 friendRot; 
    public UITexture background;			// 배경

	void Awake()
    {
        root = this;
    }
    
	public void SetBGTexture()
    {
		ComNGCApp.root.LobbyBGTextureMgr.SetLobbyBGTexture(background);
    }
	    
    void OnDestroy()
    {
        root = null;
    }
}
