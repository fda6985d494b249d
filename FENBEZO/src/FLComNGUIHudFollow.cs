/*
 * Places a HUD object over a world-space target each frame and shows or hides its children
 * depending on whether that target is on screen. It projects the target through the main camera
 * into viewport space and back out through the UI camera. Initialize must run before the first
 * Update, because SetPos reads target and both cameras, which it takes from FLComNGUIHudRoot.root.
 * When showWhenAssignValue is set, the HUD appears only for showWhenAssignValueTime seconds after
 * each SetValue call. SetDisable stops both the positioning and the visibility changes.
 */
using UnityEngine;

[AddComponentMenu("SolriRel/NGUI/HudFollow")]
public class FLComNGUIHudFollow : MonoBehaviour
{
    public bool showWhenAssignValue;
    public float showWhenAssignValueTime = 2;
    Transform target;
    Camera mainCamera;
    Camera uiCamera;
    Transform trans;
    bool isVisible;
    bool isAssign;
    float elapsedTime;
    bool disable; //위치 계산과 visible설정 변경을 하지 않도록함.
    bool isAlwaysVisible;

    public bool disableIfInvisible = true;

    /// <summary>
    /// 초기화 기능
    /// </summary>
    /// <param name="target">대상</param>
    /// <param name="isAlwaysVisible">계속 표시하도록 한다.</param>
    public void Initialize(Transform target, bool isAlwaysVisible = false)    {        
        this.target = target;
		
        mainCamera = FLComNGUIHudRoot.root.MainCameara;
        uiCamera = FLComNGUIHudRoot.root.UICameara;

        // Always-visible mode turns off the timed show-after-SetValue behaviour; otherwise that
        // behaviour is switched on, overriding the inspector value.
        showWhenAssignValue = !isAlwaysVisible;
    }

    void Awake()    {
        trans = transform;
        disable = false;
    }

    void Start()    {
        if (target != null)
        {
            SetVisible(false);
        }
        else
        {
            enabled = false;
        }
    }
    

    /// <summary>
    /// Hud를 보여주도록 한다.
    /// </summary>
    /// <param name="val">true일 경우 보여주고 false일 경우 숨김.</param>
    public void SetVisible(bool val)    
    {
        isVisible = val;

        int childCount = trans.childCount;
        for (int i = 0; i < childCount; i++)
        {
            trans.GetChild(i).gameObject.SetActive(val);
        }
    }
    
    void Update()    {
        if (!disable)
        {
            SetPos();
        }
    }

    /// <summary>
    /// 갱신됬다는 것을 알려 줄 때 호출.
    /// </summary>
    public void SetValue()    {
        
        isAssign = true;

		elapsedTime = 0;

	}

    void SetPos()
    {
        if (showWhenAssignValue)
        {
            elapsedTime += Time.deltaTime;
            if (showWhenAssignValueTime <= elapsedTime)
            {
                isAssign = false;
            }
        }
        
        
        Vector3 pos = mainCamera.WorldToViewportPoint(target.position);


        // On screen means in front of the camera (z > 0) and strictly inside the 0..1 viewport on
        // both axes; for example (0.5, 1.2, 10) lies above the view, so the HUD is hidden.
        bool isHudShow = pos.z > 0 && pos.x > 0 && pos.x < 1 && pos.y > 0 && pos.y < 1;
        
        if (showWhenAssignValue)
        {
            if (isAssign)
            {
                if (isVisible != isHudShow)
                {
                    SetVisible(isHudShow);
                }
            }
            else
            {
                if (isVisible)
                {
                    SetVisible(false);
                }
            }
        }
        else if (isVisible != isHudShow)
        {
            SetVisible(isHudShow);
        }
        

        if (isHudShow)
        {
            transform.position = uiCamera.ViewportToWorldPoint(pos);
            pos = trans.localPosition;
            // Local x and y are rounded to whole units, and z is zeroed so the HUD stays on the UI
            // plane.
            pos.x = Mathf.RoundToInt(pos.x);
            pos.y = Mathf.RoundToInt(pos.y);
            pos.z = 0;
            trans.localPosition = pos;
        }
    }

    public void Destroy()    
    {
        Destroy(gameObject);
    }
    /// <param name="disable">defalut : true <br> visible설정을 변경하지 않도록하면 false</br> </param>
    public void SetDisable(bool disable)    {
        isAssign = false;
        this.disable = disable;
        SetVisible(!disable);
    }
}
