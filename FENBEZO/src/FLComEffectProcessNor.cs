/*
 * Spawns a set of child effect prefabs around a source object or a fixed position, then runs their
 * delayed appearance, straight-line movement, particle fade-out and final teardown. Initialization
 * places the root, instantiates every child, and then registers per-child start and destroy events
 * plus an optional root destroy event on one shared timer manager. A child that stops emitting is
 * parked in a list that Update polls until its particle counts reach zero. A root teardown
 * requested while children are still fading sets isCallDestory and is completed only once that
 * list empties. Line-moving children are advanced every frame along their direction until their
 * travelled distance reaches their length.
 */
using System;
using System.Collections.Generic;
using SolriRel;
using FENBEZO.Core;
using UnityEngine;

[AddComponentMenu("SolriRel/Effect/FLComEffectProcessNormal")]
public class FLComEffectProcessNor : FLComEffectProcess
{
    /// <summary>
    /// Per-child settings; CreateObject and PivotGO on each entry are filled in at runtime by the
    /// MakeEffect methods and read by every later step.
    /// </summary>
    public List<FLEffectProcessChildInfo> childInfoList = new List<FLEffectProcessChildInfo>();
    /// <summary>
    /// Seconds after start before the root tears itself down; only a positive value schedules it,
    /// and only exactly 0 allows promise registration.
    /// </summary>
    public float rootDestroyTime = 0.0f;
    /// <summary>
    /// Vertical offset added to srcPos for children created in position mode.
    /// </summary>
    public float damageOffestY = 0.0f;
    public bool isPromise = false;
    public bool destroyImmediately = false;

    /// <summary>
    /// Children moved every frame by UpdateMoveLine; an entry leaves when its move completes or its
    /// child is destroyed.
    /// </summary>
    private List<FLEffectProcessChildInfo> lineMoveList = new List<FLEffectProcessChildInfo>();
    /// <summary>
    /// Children whose emission has been switched off and whose objects wait for their live
    /// particles to reach zero.
    /// </summary>
    private List<FLEffectProcessChildInfo> partilceEmitList = new List<FLEffectProcessChildInfo>();
    private List<FLEffectProcessChildInfo> warmingEmitList = new List<FLEffectProcessChildInfo>();

    /// <summary>
    /// One timer shared by child start, child destroy and root destroy events.
    /// </summary>
    private MyTimeEventMgr timeEvent = new MyTimeEventMgr();
    /// <summary>
    /// Set when root teardown was requested while particles were still alive, so
    /// UdpatePartilceSystem finishes the teardown later.
    /// </summary>
    private bool isCallDestory = false;

    //-------------------------------------------------------------------------
    private void Awake()
    {
    }

    //-------------------------------------------------------------------------
    protected override bool OnInitialize()
    {
        // The timer is initialized before any event is added and started only after all of them
        // are registered.
        timeEvent.Initialize(base.gameObject, 0.0f, false);
        isCallDestory = false;

        // Attach must come before SetTimeEvent, because SetTimeEvent deactivates and schedules the
        // CreateObject instances that Attach creates.
        Attach();
        SetTimeEvent();

        // Without a positive rootDestroyTime the root lives until Destory or DestoryImmediately is
        // called.
        if (rootDestroyTime > 0.0f)
        {
            MyTimeEventInfo info = new MyTimeEventInfo();
            info.id = 1;
            info.callTapTime = rootDestroyTime;
            info.count = 1;
            info.eventArgs = null;
            info.isAccuracy = true;
            info.eventFunc = CallBackDestroyRootGameObjectFunc;
            timeEvent.AddEvent(info);
        }

        timeEvent.Start();
        return true;
    }

    //-------------------------------------------------------------------------
    private void Attach()
    {
        // Cleared first so that a missing srcGO leaves no pivot manager from an earlier
        // initialization.
        goEffectMgr = null;
        if (srcGO != null)
        {
            goEffectMgr = srcGO.GetComponent<FLComPivot>();
        }

        if (isPos)
        {
            base.transform.position = srcPos;
        }
        else
        {
            base.transform.position = srcGO.transform.position;
        }

        //프라미스 등록
        ReisgetrPromiseEffectToFLComPivot(goEffectMgr);

        // In source mode each child is placed relative to a pivot; in position mode it is placed
        // at srcPos via MakeEffectDamage.
        foreach (FLEffectProcessChildInfo info in this.childInfoList)
        {
            if (!isPos)
            {
                GameObject pivotGO = srcGO;
                // A negative pivotIdx, or a source without FLComPivot, falls back to srcGO itself.
                if (info.pivotIdx >= 0 && goEffectMgr != null)
                {
                    pivotGO = goEffectMgr.FindPivot(info.pivotIdx);
                }

                if (info.isAttach)
                {
                    this.MakeEffectAttach(info, pivotGO);
                }
                else
                {
                    this.MakeEffectWithoutAttach(info, pivotGO);
                }

                // Runs after creation because it reads the CreateObject and PivotGO just recorded.
                SetRotation(info);
            }
            else
            {
                if (info.isAttach)
                {
                    // The attached variant parents the damage effect to srcGO while keeping the
                    // world position computed from srcPos.
                    MakeEffectDamage(info, srcGO);
                }
                else
                {
                    MakeEffectDamage(info);
                }
            }
        }
    }

    //-------------------------------------------------------------------------
    private void ReisgetrPromiseEffectToFLComPivot(FLComPivot goEffectMgr)
    {
        if (goEffectMgr != null)
        {
            // A promise is keyed by effectInfo.idx and registered only when no timed root teardown
            // exists.
            if (isPromise && rootDestroyTime == 0.0f)
            {
                goEffectMgr.AddPromiseEffect(effectInfo.idx, this);
            }

            // Collider registration happens whenever a pivot manager exists, whether or not a
            // promise was registered.
            AddEffectCollider(base.gameObject);

            goEffectMgr.AddColliderCyclic(this);
        }
    }

    //-------------------------------------------------------------------------
    private bool MakeEffectAttach(FLEffectProcessChildInfo childInfo, GameObject pivotGO)
    {
        // The fresh instance has no parent, so the localPosition set below is its world position.
        GameObject go = UnityEngine.Object.Instantiate(childInfo.prefab) as GameObject;
        if (go == null)
        {
            return false;
        }

        AddEffectCollider(go);

        // The offset is rotated into the pivot's frame: with the pivot turned 90 degrees about Y,
        // an offset of (0,0,1) becomes (1,0,0).
        go.transform.localPosition = pivotGO.transform.position + pivotGO.transform.TransformDirection ( childInfo.pivotOffset );
        // Assigning the parent keeps the world position just set.
        go.transform.parent = pivotGO.transform;
        // Set after parenting, so the child starts with exactly the pivot's orientation.
        go.transform.localRotation = Quaternion.identity;

        childInfo.CreateObject = go;
        childInfo.PivotGO = pivotGO;

        Rotate(childInfo, go);
        return true;
    }

    //-------------------------------------------------------------------------
    private bool MakeEffectWithoutAttach(FLEffectProcessChildInfo childInfo, GameObject pivotGO)
    {
        GameObject go = UnityEngine.Object.Instantiate(childInfo.prefab) as GameObject;
        if (go == null)
        {
            return false;
        }

        AddEffectCollider(go);

        go.transform.localPosition = pivotGO.transform.position + pivotGO.transform.TransformDirection(childInfo.pivotOffset);
        // Stays unparented with identity world rotation; SetRotation later copies the pivot's
        // rotation once.
        go.transform.localRotation = Quaternion.identity;

        childInfo.CreateObject = go;
        childInfo.PivotGO = pivotGO;

        Rotate(childInfo, go);
        return true;
    }

    //-------------------------------------------------------------------------
    private bool MakeEffectDamage(FLEffectProcessChildInfo childInfo, GameObject attachPivotGO = null)
    {
        GameObject go = UnityEngine.Object.Instantiate(childInfo.prefab) as GameObject;
        if (go == null)
        {
            return false;
        }

        AddEffectCollider(go);

        // For example, srcPos (2,0,5) with damageOffestY 1.5 puts the effect at (2,1.5,5).
        go.transform.localPosition = srcPos + new Vector3(0.0f, damageOffestY, 0.0f);
        if (attachPivotGO != null)
        {
            go.transform.parent = attachPivotGO.transform;
        }
        go.transform.localRotation = Quaternion.identity;

        childInfo.CreateObject = go;
        // With PivotGO left null, AddMoveInfo never makes this child follow a parent.
        childInfo.PivotGO = null;

        Rotate(childInfo, go);
        return true;
    }

    //-------------------------------------------------------------------------
    private bool MakeEffectAttachWithoutRot(FLEffectProcessChildInfo childInfo, GameObject pivotGO)
    {
        GameObject go = Instantiate(childInfo.prefab) as GameObject;
        if (go == null)
        {
            return false;
        }

        AddEffectCollider(go);

        // Instead of parenting, an attached child that ignores rotation and has no line move is
        // handed to the follow manager with its pivot and offset.
        if (childInfo.isAttach && 
            childInfo.ignoreRotWhenAttaching && 
            childInfo.lineMoveInfo.isUse == false)
        {
            FLEffectMgr.Instance.FollowMgr.Add(pivotGO, go, childInfo.pivotOffset);
        }

        go.transform.localPosition = pivotGO.transform.position + pivotGO.transform.TransformDirection(childInfo.pivotOffset);
        go.transform.localRotation = Quaternion.identity;

        childInfo.CreateObject = go;
        childInfo.PivotGO = pivotGO;

        Rotate(childInfo, go);
        return true;
    }

    //-------------------------------------------------------------------------
    public void SetRotation(FLEffectProcessChildInfo childInfo)
    {
        // Unattached children, and attached children that ignore rotation, take the pivot's world
        // rotation. Assigning the rotation discards the Rotate done at creation, so the extra
        // rotation ends up applied once, on top of the pivot's.
        if(childInfo.isAttach == false || (childInfo.isAttach && childInfo.ignoreRotWhenAttaching))
        {
            childInfo.CreateObject.transform.rotation = childInfo.PivotGO.transform.rotation;
            Rotate(childInfo, childInfo.CreateObject);
        }
    }

    //-------------------------------------------------------------------------
    private void SetTimeEvent()
    {
        for(int i = 0; i < childInfoList.Count; ++i)
        {
            // A delayed child is hidden now and shown by CallBackFunc. Its destroy timer and
            // prewarm start only then, so with startCallTime 0.5 and destroyCallTime 2 it is
            // removed about 2.5 s after start.
            if(childInfoList[i].startCallTime > 0.0f)
            {
                childInfoList[i].CreateObject.SetActive(false);
                MyTimeEventInfo timeEventInfo = new MyTimeEventInfo();
                timeEventInfo.id = 1;
                timeEventInfo.callTapTime = childInfoList[i].startCallTime;
                timeEventInfo.count = 1;
                timeEventInfo.eventArgs = childInfoList[i];
                timeEventInfo.isAccuracy = true;
                timeEventInfo.eventFunc = CallBackFunc;
                timeEvent.AddEvent(timeEventInfo);
            }
            else
            {
                // A child with no delay gets its destroy timer and prewarm immediately.
                SetDestoryCallBack(childInfoList[i]);
                SetPreWarmingTime(childInfoList[i]);
            }
        }
    }

    //-------------------------------------------------------------------------
    private void CallBackFunc(float elapsedTime, object args)
    {
        FLEffectProcessChildInfo info = (FLEffectProcessChildInfo) args;
        if (info != null && info.CreateObject != null)
        {
            info.CreateObject.SetActive(true);
            // Legacy particle renderers are switched on again together with the object.
            if(info.ParticleRenderersOld != null)
            {
                foreach (ParticleRenderer pr in info.ParticleRenderersOld)
                {
                    pr.enabled = true;
                }
            }
            SetPreWarmingTime(info);
            SetDestoryCallBack(info);
        }
    }

    //-------------------------------------------------------------------------
    private void SetDestoryCallBack(FLEffectProcessChildInfo info)
    {
        // A destroyCallTime of 0 or less keeps the child until root teardown; line movement is set
        // up only here because its duration is destroyCallTime.
        if (info.destroyCallTime > 0.0f)
        {
            this.AddMoveInfo(info);
            MyTimeEventInfo timeEventInfo = new MyTimeEventInfo();
            timeEventInfo.id = 1;
            timeEventInfo.callTapTime = info.destroyCallTime;
            timeEventInfo.count = 1;
            timeEventInfo.eventArgs = info;
            timeEventInfo.isAccuracy = true;
            timeEventInfo.eventFunc = CallBackDestroyChildGameObjectFunc;
            timeEvent.AddEvent(timeEventInfo);
        }
    }

    //-------------------------------------------------------------------------
    private void CallBackDestroyChildGameObjectFunc(float elapsedTime, object args)
    {
        FLEffectProcessChildInfo info = (FLEffectProcessChildInfo)args;
        // Taken off the move list first, so Update stops moving an object that is being faded or
        // destroyed.
        this.DeleteLineMove(info);
        this.DestroyChildObject(info);
    }

    //-------------------------------------------------------------------------
    private void DestroyChildObject(FLEffectProcessChildInfo info)
    {
        bool isParticle = false;
        // This flag keeps a child from being registered twice when both its own timer and the root
        // teardown reach it.
        if (info.IsRegisterPartilceSystem == false)
        {
            if (info.ParticleSystems != null && info.ParticleSystems.Length > 0)
            {
                foreach (ParticleSystem ps in info.ParticleSystems)
                {
                    // Turning emission off leaves the existing particles alive; the object is
                    // destroyed later by UdpatePartilceSystem.
                    ps.enableEmission = false;
                }
                isParticle = true;
            }

            if (info.ParticleSystemsOld != null && info.ParticleSystemsOld.Length > 0)
            {
                foreach (ParticleEmitter ps in info.ParticleSystemsOld)
                {
                    if (ps != null)
                    {
                        ps.emit = false;
                    }
                }
                isParticle = true;
            }

            if (isParticle)
            {
                partilceEmitList.Add(info);
                info.IsRegisterPartilceSystem = true;
            }
            else
            {
                // A child without particles is destroyed at once. DestoryChildeEffect nulls
                // CreateObject, so later passes skip it.
                FLEffectMgr.Instance.DestroyEffect(info.CreateObject);
                DestoryChildeEffect(info);
                this.DeleteLineMove(info);
            }
        }
    }


    //-------------------------------------------------------------------------
    private void CallBackDestroyRootGameObjectFunc(float elapsedTime, object args)
    {
        // Immediate mode removes every child at once, even while its particles are still alive.
        if (this.destroyImmediately)
        {
            foreach (FLEffectProcessChildInfo info in childInfoList)
            {
                if (info.CreateObject != null)
                {
                    DestoryChildeEffect(info);
                }
            }
            if (goEffectMgr != null)
            {
                goEffectMgr.DeleteColliderCyclic(this);
            }
            this.DestroyEffect();

        }
        else
        {
            // In graceful mode, children with particles fade while the others are destroyed now.
            // The root goes now only if nothing is fading, which includes entries already parked
            // by their own timers; otherwise isCallDestory defers it to Update.
            foreach (FLEffectProcessChildInfo info in childInfoList)
            {
                if (info.CreateObject != null)
                {
                    DestroyChildObject(info);
                }
            }

            isCallDestory = true;
            if (partilceEmitList.Count == 0)
            {
                this.DestroyEffect();
            }

            if (goEffectMgr != null)
            {
                goEffectMgr.DeleteColliderCyclic(this);
            }

        }



    }

    //-------------------------------------------------------------------------
    private void AddMoveInfo(FLEffectProcessChildInfo info)
    {
        // Movement needs srcGO, an enabled line move and a positive destroyCallTime, because that
        // time is the length of the move.
        if (srcGO != null && info.lineMoveInfo.isUse && info.destroyCallTime > 0.0f)
        {
            lineMoveList.Add(info);

            // An attached child that ignores rotation is repositioned from its pivot every frame
            // and takes its direction from the created object; every other child gets
            // SetDirection(null).
            if (info.isAttach && info.ignoreRotWhenAttaching && info.PivotGO != null)
            {
                info.IsNeedFollowParent = true;
                info.lineMoveInfo.SetDirection(info.CreateObject);
            }
            else
            {
                info.IsNeedFollowParent = false;
                info.lineMoveInfo.SetDirection(null);
            }
        }
    }

    //-------------------------------------------------------------------------
    private void Update()
    {
        UpdateMoveLine();
        UdpatePartilceSystem();
    }

    //-------------------------------------------------------------------------
    private void UpdateMoveLine()
    {
        // Walks backwards so that RemoveAt does not skip the next entry.
        for (int i = lineMoveList.Count - 1; i >= 0; --i)
        {
            FLEffectLineMoveInfo info = lineMoveList[i].lineMoveInfo;
            info.elapsedMoveTime += Time.deltaTime;
            // Normalized time drives the curve. With destroyCallTime 2 and 1 s elapsed the curve
            // is read at 0.5; a result of 0.5 with Length 10 gives move 5, and with lastMove 4 the
            // step is 1.
            float lenRatio = info.speedCurve.Evaluate(info.elapsedMoveTime / lineMoveList[i].destroyCallTime);
            float move = lenRatio * info.Length;
            float moveDelta = move - info.lastMove;
            Vector3 moveVec = info.Direction * moveDelta;

            // Follow mode sets an absolute position from the pivot, so pivot motion carries the
            // child; the other mode translates by the frame's delta in world space.
            if (lineMoveList[i].IsNeedFollowParent)
            {
                lineMoveList[i].CreateObject.transform.position = lineMoveList[i].PivotGO.transform.position + (info.Direction * move);
            }
            else
            {
                lineMoveList[i].CreateObject.transform.Translate(moveVec.x, moveVec.y, moveVec.z, Space.World);
            }

            info.lastMove = move;

            // The entry is removed once the curve output reaches 1; if it never does, the entry
            // stays until DeleteLineMove removes it.
            if (move >= info.Length)
            {
                lineMoveList.RemoveAt(i);
            }
        }
    }

    //-------------------------------------------------------------------------
    private void UdpatePartilceSystem()
    {
        // Walks backwards so that RemoveAt does not skip the next entry.
        for (int i = partilceEmitList.Count - 1; i >= 0; --i)
        {
            FLEffectProcessChildInfo info = partilceEmitList[i];
            if (info.CreateObject != null)
            {
                bool isOk = true;

                //PartilceSystem
                if (info.ParticleSystems != null)
                {
                    foreach (ParticleSystem pr in info.ParticleSystems)
                    {
                        // Any live particle keeps the child waiting; legacy emitters are checked
                        // only if every modern system is already empty.
                        if (pr.particleCount != 0)
                        {
                            isOk = false;
                            break;
                        }
                    }
                }

                //PartilceEmitter
                if (isOk && info.ParticleSystemsOld != null)
                {
                    foreach (ParticleEmitter pr in info.ParticleSystemsOld)
                    {
                        if (pr.particleCount != 0)
                        {
                            isOk = false;
                            break;
                        }
                    }
                }

                if (isOk)
                {
                    FLEffectMgr.Instance.DestroyEffect(info.CreateObject);
                    DestoryChildeEffect(info);
                    partilceEmitList.RemoveAt(i);
                }
            }
            else
            {
                // An object that was destroyed elsewhere is simply dropped from the list.
                partilceEmitList.RemoveAt(i);
            }
        }

        //----------------------
        if (isCallDestory && partilceEmitList.Count == 0)
        {
            this.DestroyEffect();
        }
    }

    //-------------------------------------------------------------------------
    private void SetPreWarmingTime(FLEffectProcessChildInfo info)
    {
        // Under one second the prewarm runs in a single step. Otherwise only whole seconds are
        // simulated, in one-second steps: 2.7 gives two steps. Only the modern systems are played
        // afterwards.
        if (info.preWarmingTime > 0.0f)
        {
            if( info.preWarmingTime < 1.0f )
            {
                if (info.ParticleSystemsOld != null)
                {
                    foreach (ParticleEmitter ps in info.ParticleSystemsOld)
                    {
                        ps.Simulate(info.preWarmingTime);
                    }
                }

                if (info.ParticleSystems != null)
                {
                    foreach (ParticleSystem ps in info.ParticleSystems)
                    {
                        ps.Simulate(info.preWarmingTime);
                        ps.Play();
                    }
                }
            }
            else
            {
                int warmingSec = (int)info.preWarmingTime;

                if (info.ParticleSystemsOld != null)
                {
                    foreach (ParticleEmitter ps in info.ParticleSystemsOld)
                    {
                        for(int i = 0; i < warmingSec; ++i )
                        {
                            ps.Simulate(1.0f);
                        }
                    }
                }
                
                if (info.ParticleSystems != null)
                {
                    foreach (ParticleSystem ps in info.ParticleSystems)
                    {
                        for (int i = 0; i < warmingSec; ++i)
                        {
                            ps.Simulate(1.0f);
                        }
                        ps.Play();
                    }
                }
            }
        }
    }

    //-------------------------------------------------------------------------
    private void DestroyEffect()
    {
        // Cleared first so that later frames cannot trigger a second teardown before the object is
        // removed.
        isCallDestory = false;
        // The completion callback runs before any teardown, while the object still exists.
        if (completeFunc != null)
        {
            completeFunc(this, completeArgs);
        }

        partilceEmitList.Clear();

        if (base.gameObject != null)
        {
            // Unity defers Destroy to the end of the frame, so the manager call below still
            // receives a live object.
            UnityEngine.Object.Destroy(base.gameObject);
            FLEffectMgr.Instance.DestroyEffect(base.gameObject);
        }
    }

    //-------------------------------------------------------------------------
    private void DeleteLineMove(FLEffectProcessChildInfo info)
    {
        // List.Remove does nothing if the child is not in the list.
        lineMoveList.Remove(info);
    }

    //-------------------------------------------------------------------------
    public override void Destory()
    {
        // Routes through the root destroy callback, so it follows the destroyImmediately setting.
        CallBackDestroyRootGameObjectFunc(0.0f, null);
    }

    //-------------------------------------------------------------------------
    public void DestoryImmediately(bool isSendMsgOnDestroy = true)
    {
        // Always skips particle fading, whatever destroyImmediately says; the flag is stored for
        // the base class's destroy handling.
        this.isSendMsgWhenDestroy = isSendMsgOnDestroy;
        foreach (FLEffectProcessChildInfo info in childInfoList)
        {
            if (info.CreateObject != null)
            {
                DestoryChildeEffect(info);
            }
        }
        if (goEffectMgr != null)
        {
            goEffectMgr.DeleteColliderCyclic(this);
        }
        this.DestroyEffect();
    }

    //-------------------------------------------------------------------------
    void Rotate(FLEffectProcessChildInfo childInfo, GameObject pivotGO)
    {
        // Both the component-wide isChildRotate and the per-child isRotate are required;
        // Transform.Rotate applies Euler degrees relative to the object's own axes.
        if (isChildRotate && childInfo.isRotate)
        {
            pivotGO.transform.Rotate(childInfo.rotation);
        }
    }
    /// <summary>
    /// Nulling the reference makes repeated calls harmless and lets the CreateObject null checks
    /// elsewhere skip this child.
    /// </summary>
    void DestoryChildeEffect(FLEffectProcessChildInfo info)
    {
        if (info.CreateObject != null)
        {
            UnityEngine.Object.Destroy(info.CreateObject);
            info.CreateObject = null;
        }
    }
}
