/*
 * Exposes the most recently awakened instance through a static root that is cleared on destroy,
 * and holds the main and UI cameras passed to Initialize behind read-only properties.
 */
using UnityEngine;

public class NGCUIFieldInfoRoot : MonoBehaviour {

    public static NGCUIFieldInfoRoot root;

    protected Camera mainCameara;
    protected Camera uiCameara;

    public Camera MainCameara
    {
        get
        { return mainCameara; }
    }

    public Camera UICameara
    {
        get
        { return uiCameara; }
    }

    void Awake()
    {
		root = this;
    }

    void OnDestroy()
    {
        root = null;
    }

    public void Initialize(Camera mainCameara, Camera uiCameara)
    {
        this.mainCameara = mainCameara;
        this.uiCameara = uiCameara;
    }
}
