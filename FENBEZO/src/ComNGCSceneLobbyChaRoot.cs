/*
 * Holds the lobby character placement values and the background texture, reachable through a
 * static root set in Awake and cleared on destroy. SetBGTexture hands the background to the app's
 * lobby background manager.
 */
using UnityEngine;

public class ComNGCSceneLobbyChaRoot : MonoBehaviour 
{
	public static ComNGCSceneLobbyChaRoot root;


	// inspector
    public FLControlObjRotate chaRootWithUIGO;
	public Vector3 characterPos;
	public Vector3 characterRot;		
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
