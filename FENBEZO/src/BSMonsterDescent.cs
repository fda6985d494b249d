/*
 * Runs a monster's descent attack in four phases: a start curve, a timed search that follows the
 * enemy, a downward curve aimed at that enemy, and a landing clip. Start caches the enemy from
 * MonAI, stops the floor component, disables collisions between layers 11 and 10, and selects
 * UpdateStart. Each Update runs the private phase the delegate points to, and each phase swaps the
 * delegate to the next. Only UpdateEnd returns true, once the landing clip has fully played, and
 * it is also where collision is turned back on. Initialize must come before Start.
 */
using UnityEngine;

[System.Serializable]
public class BSMonsterDescent
{
    public enum PROGRESS_TYPE
    {
        NONE = 0
        , START = 1
        , SEARCH = 2
        , DOWN = 3
        , END = 4
    }

    private delegate bool DelegateUpdateFunc();

    private ComBSMonster comMon;
    private BSSkill bsSkill;
    private int downAnicurveID;
    private int downAniID;
    private float followSpeed;
    private float followTime;
    private float targetOffsetDistance;
    private GameObject targetGO;

    private float curElapsedTime;

    private PROGRESS_TYPE progressType;
    private DelegateUpdateFunc updateFunc;

    public PROGRESS_TYPE ProgressType
    {
        get { return progressType; }
    }

    public BSSkill BSSkill
    {
        get { return bsSkill; }
    }
    // Method
    public void Initialize(ComBSMonster comMon)
    {
        this.comMon = comMon;
        progressType = PROGRESS_TYPE.NONE;
    }
    public void Start(BSSkill bsSkill,int downAnicurveID, int downAniID, float followSpeed, float followTime, float targetOffsetDistance)
    {
        this.downAnicurveID = downAnicurveID;
        this.downAniID = downAniID;
        this.followSpeed = followSpeed;
        this.followTime = followTime;
        this.targetOffsetDistance = targetOffsetDistance;
        this.bsSkill = bsSkill;
        curElapsedTime = 0;
        // The target is captured once, so the whole skill follows this object even if the AI picks
        // another enemy later.
        targetGO=comMon.MonAI.Enemy.gameObject;
        progressType = PROGRESS_TYPE.START;
        updateFunc = new DelegateUpdateFunc(UpdateStart);
        comMon.Floor.Stop();
        Physics.IgnoreLayerCollision(11, 10);
    }
    public bool Update()
    {
        return updateFunc();
    }

    private bool UpdateSearch()
    {
        curElapsedTime += Time.deltaTime;
        // Scaling by frame time makes followSpeed a distance per second rather than per frame.
        float fMoveSpeed  = followSpeed * Time.deltaTime;

        //추적대상과의 거리를 측정한다.
        float distance = Vector2.Distance(new Vector2(targetGO.transform.position.x, targetGO.transform.position.z), new Vector2(comMon.transform.position.x, comMon.transform.position.z));

        // The timeout is checked before moving, so no follow step happens on the frame that
        // switches to DOWN.
        if (curElapsedTime >= followTime)
        {
            comMon.SetAniCurve(downAnicurveID);
            comMon.BSAnimation.SetNormalize(downAniID, 0);
            comMon.BSAnimation.CrossFadeClip(downAniID);
            updateFunc = new DelegateUpdateFunc(UpdateDown);
            progressType = PROGRESS_TYPE.DOWN;
            // The monster is turned to face the target just before the down curve starts.
            Quaternion looDir = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(comMon.transform, targetGO.transform);
            comMon.transform.rotation = looDir;
          
            return false;
        }
        // With targetOffsetDistance 2, a distance of 5 moves the monster closer, while 1.5 holds
        // it in place.
        if (targetOffsetDistance <= distance)
        {
            Vector3 dir = targetGO.transform.position - comMon.gameObject.transform.position;
            // The direction is normalized with its y part included and then y is dropped, so the
            // horizontal step shrinks when the target is higher or lower.
            dir.Normalize();
            comMon.MoveAny(dir.x * fMoveSpeed, 0, dir.z * fMoveSpeed, 0, Space.World);
        }
        return false;
    }
    private bool UpdateStart()
    {
        if (comMon.UpdateAniCurve() == false)
        {
            updateFunc = new DelegateUpdateFunc(UpdateSearch);
            progressType = PROGRESS_TYPE.SEARCH;
        }
        return false;
    }
    private bool UpdateDown()
    {
        //직선 움직임이 끝났다면
        if (comMon.UpdateAniCurve() == false)
        {
            updateFunc = new DelegateUpdateFunc(UpdateEnd);
            // The landing clip is taken to be the one whose ID follows downAniID.
            comMon.BSAnimation.SetNormalize(downAniID+1, 0);
            comMon.BSAnimation.CrossFadeClip(downAniID+1);
            progressType = PROGRESS_TYPE.END;
        }
        return false;
    }
    private bool UpdateEnd()
    {
        if (comMon.BSAnimation.IsFullNormalize() == true)
        {
            progressType = PROGRESS_TYPE.NONE;
            Physics.IgnoreLayerCollision(11, 10, false);
            return true;
        }
        return false;
    }
}
