/*
 * Monster spawn action. On entry it marks the SPAWN condition, plays the take-out clip, makes an
 * effect chosen by the monster's RESPAWN_SIZE, and moves the monster to LAYER_DOWN_COLLIDER. Once
 * the clip has fully played it changes to payPunishmentStand. On exit it records SpawnTime,
 * restores LAYER_MONSTER and clears the condition.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;
//--------------------------------------------------------------------------
public class BSFSMActionMonSpawn : MyFSMAction
{
    // Variables
    private ComBSMonster oneself = null;
    
    public BSFSMActionMonSpawn()
        : base()
    {
        name = "BSFSMActionMonSpawn";
    }

    protected override bool OnInitialize()
    {
        oneself = agent.GetComponent<ComBSMonster>();

        if ( oneself == null ) {
            return false;
        }
        
        return true;
    }

    protected override void OnEnterToState(
        System.Object   args)
    {
        // 몬스터 조건 추가
        oneself.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.SPAWN);

        // play
        oneself.BSAnimation.PlayClip((int)NGMotionID.MON_TAKEOUT1);

        // Stays -1 for any RESPAWN_SIZE other than 0, 1 or 2, and is passed to MakeEffect as it
        // is.
        int effectID = -1;

        switch ( oneself.DBMonster.RESPAWN_SIZE ) {
            case 0: { effectID = 263; } break;
            case 1: { effectID = 262; } break;
            case 2: { effectID = 261; } break;
        }

        // 이펙트
        ComBSCharacter pc = ComBSMainPlayer.root.BSCharacter;
        // The main player's character object goes as the first object and the monster as the
        // second.
        FLEffectMgr.Instance.MakeEffect(
            effectID,
            pc.gameObject,
            oneself.gameObject,
            null, null, null, false);

        // 다른 몬스터와 충돌 무시
        oneself.gameObject.layer = (int)DefineGamePlay.LAYER_TYPE.LAYER_DOWN_COLLIDER;
    }

    protected override void OnExitToState()
    {
        // Stamped on exit, so SpawnTime marks when the spawn clip ended rather than when it began.
        oneself.SpawnTime = Time.time;

        // 다른 몬스터와 충돌 무시 레이어 원래대로
        oneself.gameObject.layer = (int)DefineGamePlay.LAYER_TYPE.LAYER_MONSTER;

        // 몬스터 조건 삭제
        oneself.ClearCondition(DefineGamePlay.UNIT_CONDITION_TYPE.SPAWN);
    }

    protected override MY_FSM_ACTION_RESULT
        OnUpdate()
    {
        if ( oneself.BSAnimation.IsFullNormalize() ) {
            state.Fsm.ChangeState((int)BSMonsterFsm.STATE_TYPE.payPunishmentStand, true);

            return MY_FSM_ACTION_RESULT.FINISH;
        }
        
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT
        OnLateUpdate()
    {
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT
        OnFixedUpdate()
    {
        return MY_FSM_ACTION_RESULT.RUNNING;
    }
}// end of the BSFSMActionMonSpawn class
