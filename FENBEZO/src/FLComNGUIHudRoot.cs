/*
 * Registers the last object to run Awake as the static parent (go) and instance (root) used when
 * HUD followers are created; Initialize stores the main and UI cameras that they read.
 */
using UnityEngine;

/// <summary>
/// HudFollow생성할 때 부모가 되는 것.
/// </summary>

[AddComponentMenu("SolriRel/NGUI/HudRoot")]
public class FLComNGUIHudRoot : MonoBehaviour
{
    public static GameObject go;
    public static FLComNGUIHudRoot root; 
    protected Camera mainCameara;
    protected Camera uiCameara;
	public Camera MainCameara { get { return mainCameara; } }
	public Camera UICameara { get { return uiCameara; } }

    void Awake()    
	{
        go = gameObject;
        root = this;
    }	

    public void Initialize(Camera mainCameara, Camera uiCameara)    
	{
        this.mainCameara = mainCameara;
        this.uiCameara = uiCameara;
    }
}
