/*
 * Drives a monster's dash skill as a three-phase state machine. Start stores the skill parameters,
 * turns off collisions between physics layers 11 and 10, and points the per-frame delegate at
 * UpdateStart. Each Update call then runs the current phase. When the start animation completes,
 * the dash clip and effect begin. The dash lasts until the animation curve finishes or
 * ColliderWall is called, and then the end clip plays. Update returns true only once that end clip
 * has fully played. Initialize must run before Start, and Start before Update, because the
 * delegate is null until Start sets it.
 */
using UnityEngine;

public class BSMonsterDash
{
    public enum PROGRESS_TYPE
    {
        NONE = 0
        , START = 1
        , DASH = 2
        , END = 3
    }

    private delegate bool DelegateUpdateFunc();

    private ComBSMonster comMon;
    private BSSkill bsSkill;
    private int dashAnimationID;
    private int endAnimationID;
    private int effectID;

    private PROGRESS_TYPE progressType;

    private DelegateUpdateFunc updateFunc;

    public PROGRESS_TYPE ProgressType
    {
        get { return progressType; }
    }

    public bool IsDashing
    {
        // True only in START and DASH, so a monster still playing its END recovery clip already
        // counts as not dashing.
        get{ return (progressType == PROGRESS_TYPE.END || progressType == PROGRESS_TYPE.NONE) ? false : true;}
    }

    // Method
    public void Initialize(ComBSMonster comMon)
    {
        this.comMon = comMon;
        progressType = PROGRESS_TYPE.NONE;
    }

    public void Start(BSSkill bsSkill,int dashAnimationID,int endAnimationID,int effectID)
    {
        this.bsSkill = bsSkill;
        this.dashAnimationID = dashAnimationID;
        this.endAnimationID = endAnimationID;
        this.effectID = effectID;
        progressType = PROGRESS_TYPE.START;
        // Update calls this delegate directly, so each phase method replaces it to move on to the
        // next phase.
        updateFunc = new DelegateUpdateFunc(UpdateStart);
        Physics.IgnoreLayerCollision(11, 10);
    }

    public bool Update()
    {
        return updateFunc();
    }

    public bool UpdateDash()
    {
        //근처에 벽이 있다면
        if (comMon.UpdateAniCurve() == false)
        {
            // A finished animation curve is handled exactly like hitting a wall, so both paths
            // share one way into the END phase.
            ColliderWall();
        }
        // Always false, because the dash only completes after the END phase.
        return false;
    }

    public bool UpdateEnd()
    {
        //다음 후딜이 끝났다면
        if (comMon.BSAnimation.IsFullNormalize() == true)
        {
            progressType = PROGRESS_TYPE.NONE;
            // The only true result; it tells the caller the whole dash is over and leaves the
            // state at NONE.
            return true;
        }
        return false;
    }

    public bool UpdateStart()
    {
        //시작 애니메이션이 끝났으면
        if (comMon.BSAnimation.IsFullNormalize() == true)
        {
            // Resetting normalized time to 0 makes the dash clip play from its first frame even if
            // it ran before.
            comMon.BSAnimation.SetNormalize(dashAnimationID, 0);
            comMon.BSAnimation.CrossFadeClip(dashAnimationID);
            updateFunc = new DelegateUpdateFunc(UpdateDash);
            progressType = PROGRESS_TYPE.DASH;
            //대쉬 효과
            SolriRel.FLEffectMgr.Instance.MakeEffect(effectID
                                                    , comMon.gameObject
                                                    , comMon.gameObject
                                                    , bsSkill);
        }
        return false;
    }

    public void ColliderWall()
    {
        // The guard ignores wall contacts during START or END, so a repeated call cannot restart
        // the end clip or delete the effect twice.
        if (progressType == PROGRESS_TYPE.DASH)
        {
            comMon.ComPivot.DeletePromiseEffect(effectID);
            progressType = PROGRESS_TYPE.END;
            // Re-enables the layer collision that Start disabled.
            Physics.IgnoreLayerCollision(11, 10, false);

            //애니 없고 더이상 다음 애니도 없으면 리턴
            comMon.BSAnimation.SetNormalize(endAnimationID, 0);
            comMon.BSAnimation.CrossFadeClip(endAnimationID);
            updateFunc = new DelegateUpdateFunc(UpdateEnd);
        }
    }
}
