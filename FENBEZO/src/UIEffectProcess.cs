/*
 * Coordinates a UI effect built from UIEffectChild parts. Startup sets up each part, detaches
 * those with a timed end so they outlive this object, and plays soundName. Update destroys this
 * object once it has no children left. Destroy removes the untimed parts and then this object.
 */
using UnityEngine;
using SolriRel;

[AddComponentMenu( "BS/UIEffect/UIEffectProcess" )]
public class UIEffectProcess : MonoBehaviour
{
    #region 傾
    UIEffectChild[] childList;
    public string soundName;
	/// <summary>
	/// Seconds reported back to UIEffectGenerator callers; defaults to 1.
	/// </summary>
	public	float	finishTime = 1; // [Sec]
    #endregion 傾

    #region 5計
    public void Startup()
    {
        childList = base.gameObject.GetComponentsInChildren<UIEffectChild>();

        if ( null != childList ) {
            foreach ( UIEffectChild item in childList ) {
                if ( null != item ) {
                    item.SetupEffect();
					// Unparented timed parts lower this object's child count; if every part is
					// timed, this object is destroyed on its next Update.
					if ( item.destroyTime >= 0 ) {
                    	item.gameObject.transform.parent = null;
					}
                }
            }
        }
		
        // The sound plays only when ComNGCApp.root exists.
        if(ComNGCApp.root != null)
            ComLobbySound.root.Play_UI_Sound(soundName);
    }
    #endregion 5計

    #region 厮仝
    void Update()
    {
        UpdateDestroy();
    }
    #region 厮仝 - 趕坰
    void UpdateDestroy()
    {
        // Detached parts and parts that have destroyed themselves no longer count, so this object
        // goes away once the last untimed part is gone.
        if ( base.gameObject.transform.childCount <= 0 ) {
            Destroy( base.gameObject );
        }
    }
    #endregion
    #endregion

    #region * 獅爾
    public void Destroy()
    {
        if ( childList != null ) {
            foreach ( UIEffectChild item in childList ) {
                if ( item != null ) {
                    item.Destroy();
                }
            }
            
        }
        Destroy( base.gameObject );
    }
    #endregion
}
