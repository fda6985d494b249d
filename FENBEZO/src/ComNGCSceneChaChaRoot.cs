/*
 * Exposes the scene's rotating root, stand rotators, character axes and stands through a static
 * root that is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class ComNGCSceneChaChaRoot : MonoBehaviour {

	public static ComNGCSceneChaChaRoot root;
    
    public FLControlObjRotate objRotateRoot;
    public FLControlObjRotate[] objRotateStand;
    
    public GameObject[] chaAxis;
    public GameObject[] chaStand;

    void Awake()
    {
        root = this;
    }
    
    void OnDestroy()
    {
        root = null;
    }
}
