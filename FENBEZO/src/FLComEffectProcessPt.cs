/*
 * Launches a projectile effect. It places the root at a pivot of the source plus an offset, turns
 * it toward the target, parents one instance of effectPrefab under it, and hands source, target
 * and itself to the projectile component. MakeDamageEffect spawns the impact effect at the front
 * face of the root's collider.
 */
using System;
using SolriRel;
using FENBEZO.Core;
using UnityEngine;

[AddComponentMenu("SolriRel/Effect/FLComEffectProcessProjectile")]
public class FLComEffectProcessPt : FLComEffectProcess
{
    [Serializable]
    public class ChildInfo
    {
        public GameObject childGO;
        public float startCallTime = 0.0f;
        public float destroyCallTime = 0.0f;
    }

    /// <summary>
    /// A negative value uses srcGO itself as the pivot.
    /// </summary>
    public int pivotIdx = -1;

    public Vector3 pivotOffset = Vector3.zero;
    public GameObject effectPrefab;
    public int damageEffectIdx = -1;
    public FLComProjectile comProjectile = null;
    public bool isUseTargetMidPoint = true;
    bool isHit = false;

    MyTimeEventMgr timeEvent = new MyTimeEventMgr();
    GameObject pivotGO = null;

    protected override bool OnInitialize()
    {
        timeEvent.Initialize(base.gameObject, 0.0f, false);

        Attach();     
        timeEvent.Start();

        // Checked after the visual effect is made and the timer started, so a missing projectile
        // still leaves the effect spawned but reports failure.
        if (comProjectile == null)
        {
            return false;
        }

        // The target mid-point is forwarded only when enabled; otherwise 0 is passed.
        if(isUseTargetMidPoint)
        {
            comProjectile.Initialize(srcGO, targetGO, targetMidPoint, this);
        }
        else
        {
            comProjectile.Initialize(srcGO, targetGO, 0.0f, this);
        }
        return true;
    }

    private void Attach()
    {
        pivotGO = srcGO;
        if (pivotIdx >= 0)
        {
            FLComPivot goEffectMgr = srcGO.GetComponent<FLComPivot>();
            if (goEffectMgr != null)
            {
                pivotGO = goEffectMgr.FindPivot(pivotIdx);
            }
        }

        MakeEffect(pivotGO);
    }

    private bool MakeEffect(GameObject pivotGO)
    {
        GameObject go = UnityEngine.Object.Instantiate(effectPrefab ) as GameObject;
        if (go == null)
        {
            return false;
        }

        // The offset is applied in world axes, unrotated by the pivot.
        base.gameObject.transform.position = pivotGO.transform.position + pivotOffset;
        base.gameObject.transform.LookAt(targetGO.transform.position);

        go.transform.parent = base.gameObject.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;

        return true;
    }

    public bool MakeDamageEffect(Vector3 offset )
    {
        if (this.damageEffectIdx >= 0)
        {
            // The world bounds' z extent approximates the front face. Facing +Z at (0,1,0) with
            // extents.z 0.5 and a zero offset gives (0,1,0.5).
            Vector3 hitPos = this.transform.position + offset + (this.transform.forward * this.collider.bounds.extents.z);

            return (FLEffectMgr.Instance.MakeEffect(this.damageEffectIdx, this.srcGO.gameObject, hitPos) != null);
        }
        // Having no damage effect configured counts as success.
        return true; ;
    }

    public bool MakeDamageEffect()
    {
        return this.MakeDamageEffect(Vector3.zero);
    }
}
