/*
 * Opens or closes one named navigation area for the main player's auto-hunt agent by setting or
 * clearing that area's bit in the agent's walkable mask. The visible type follows this object's
 * enable and disable events, the active type applies once at start from its active flag, and
 * RMALinkOn sets it from an integer.
 */
using UnityEngine;

[AddComponentMenu("BS/Navi/ComNGCNaviLink")]
public class ComNGCNaviLink : MonoBehaviour {

    public enum LINK_VISIBLE_TYPE {
        NONE = 0,
        LINK_WHEN_VISIBLE_ON,
        LINK_WHEN_VISIBLE_OFF,
        LINK_ACTIVE_ON,
        LINK_ACTIVE_OFF,
    }
    public enum LINK_ACTIVE_TYPE {
        NONE = 0,
        LINK_WHEN_ACTIVE_ON,
        LINK_WHEN_ACTIVE_OFF,
    }
    public string m_LayerName;
    public LINK_VISIBLE_TYPE m_VisibleLinkType = LINK_VISIBLE_TYPE.NONE;
    public LINK_ACTIVE_TYPE m_ActiveLinkType = LINK_ACTIVE_TYPE.NONE;

    void Start(){
        if (m_ActiveLinkType != LINK_ACTIVE_TYPE.NONE) {
            LinkOn((m_ActiveLinkType==LINK_ACTIVE_TYPE.LINK_WHEN_ACTIVE_ON)?
                   this.gameObject.activeSelf: !this.gameObject.activeSelf);
        }
    }

    void OnDisable() {
        if (m_VisibleLinkType == LINK_VISIBLE_TYPE.NONE) {
            return;
        }
        // Every visible type except LINK_WHEN_VISIBLE_ON, the LINK_ACTIVE values included, closes
        // the area on enable and opens it on disable.
        LinkOn((m_VisibleLinkType == LINK_VISIBLE_TYPE.LINK_WHEN_VISIBLE_ON)?
            false: true);
    }

    void OnEnable(){
        if (m_VisibleLinkType == LINK_VISIBLE_TYPE.NONE) {
            return;
        }
        LinkOn((m_VisibleLinkType == LINK_VISIBLE_TYPE.LINK_WHEN_VISIBLE_ON) ?
               true : false);
    }

	void LinkOn(bool isLink ) {
		if (isLink) {
        	if (ComBSMainPlayer.root != null &&
            	ComBSMainPlayer.root.BSCharacter != null) {
            	// Masking with 0x1F keeps the shift within 0 to 31, so layer 3 sets bit value 8.
            	ComBSMainPlayer.root.BSCharacter.AutoHunt.NaviAgent.walkableMask |=
                	1 << (NavMesh.GetNavMeshLayerFromName(m_LayerName)&0x1F);
        	}
            return;
		} 
        // Without a main player and character, neither branch changes anything.
        if (ComBSMainPlayer.root != null &&
            	ComBSMainPlayer.root.BSCharacter != null) {
            	ComBSMainPlayer.root.BSCharacter.AutoHunt.NaviAgent.walkableMask &= 
                	~(1 << (NavMesh.GetNavMeshLayerFromName(m_LayerName)&0x1F));
        }
	}
 

    void RMALinkOn(int isOn) {
        // Only 1 opens the area; any other value closes it.
        LinkOn((isOn==1)? true: false);
    }
}
