/*
 * Registers fixEffectGo with the root object's FLComPivot under id while this component is
 * enabled, and clears that entry with null when it is disabled. Both paths hide the object, so it
 * stays hidden until something enables it through the pivot.
 */
using UnityEngine;
using SolriRel;

[AddComponentMenu("BS/Effect/FixEffectPromise")]
public class ComBSFixEffectPromise : MonoBehaviour
{
    //--------------------- Field ----------------------
    public int id;
    public GameObject fixEffectGo;

    /** 초기화 함수. */
    private void OnEnable()
    {
        // transform.root is the topmost parent. If that parent has no pivot, nothing is
        // registered, but the object is still hidden.
        FLComPivot comPivot = transform.root.GetComponent<FLComPivot>();

        if (comPivot != null)
        {
            comPivot.SetPromiseFixEffect(id, fixEffectGo);
        }

        fixEffectGo.SetActive(false);
    }

    /** 비활성화시 처리할 함수. */
    private void OnDisable()
    {
        FLComPivot comPivot = transform.root.GetComponent<FLComPivot>();

        if (comPivot != null)
        {
            comPivot.SetPromiseFixEffect(id, null);
        }

        fixEffectGo.SetActive(false);
    }
}
