/*
 * Creates one FLComNGUIHudFollow from prefab under the shared HUD root, binds it to target and
 * scales its width by scaleX times this object's own x scale. Initialize does its work only once;
 * if the root, the instance or its follow component is missing, it destroys this component
 * instead. SetVisible and SetDisable forward to the created follow, so they need a successful
 * Initialize first.
 */
using UnityEngine;

public class FLComNGUIHudOwner : MonoBehaviour
{
    public FLComNGUIHudFollow prefab;
    public float scaleX = 1;

    public Transform target;

    bool isCallInitialize;

    protected FLComNGUIHudFollow uiFollow;


    virtual protected void OnInitialize() { }

    public void Initialize(bool isAlwaysVisible = false)
    {
        // 이미 초기화를 한 상태인 경우 초기화를 하지 않는다.
        if (isCallInitialize)
        {
            return;
        }

        if (FLComNGUIHudRoot.go == null)
        {
            Destroy(this);
            return;
        }

        GameObject go = NGUITools.AddChild(FLComNGUIHudRoot.go, prefab.gameObject);

        if (go == null)
        {
            Destroy(this);
            return;
        }

        uiFollow = go.GetComponent<FLComNGUIHudFollow>();

        if (uiFollow == null)
        {
            Destroy(this);
            return;
        }

        uiFollow.Initialize(target, isAlwaysVisible);

        scaleX *= transform.localScale.x;
        go.transform.localScale = new Vector3(scaleX, 1, 1);

        OnInitialize();

        isCallInitialize = true;
    }

    public void SetVisible(bool val)
    {
        uiFollow.SetVisible(val);
    }

    public void Destroy()    
	{
    }

    public void SetDisable(bool disable)    {
        uiFollow.SetDisable(disable);
    }
}
