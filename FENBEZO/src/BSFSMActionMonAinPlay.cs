/*
 * Monster FSM action that plays an animation clip chosen by the caller when the state is entered.
 * Once the animation reports IsFullNormalize, it switches the FSM to state 29 and finishes.
 * OnInitialize must succeed first, because the other hooks use the cached ComBSMonster without
 * null checks.
 */
using UnityEngine;
using FENBEZO;

public class BSFSMActionMonAinPlay : MyFSMAction
{

    private ComBSMonster oneself;


    public BSFSMActionMonAinPlay()
    {
        name = "BSFSMActionMonAinPlay";
    }
    //------------------------------------------------------------------
    protected override bool OnInitialize()
    {
        oneself = agent.GetComponent<ComBSMonster>();
        // Without a ComBSMonster on the agent, initialization reports failure.
        if (oneself == null) return false;


        return true;
    }
    //------------------------------------------------------------------
    protected override void OnEnterToState(object args)
    {

        if (oneself.monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_ice_G_01)
        {
            // Only this monster type raises the flag, and nothing in this action clears it.
            ComBSMainPlayer.root.BSCharacter.AutoHunt.IsVisibleIceBoss = true;
        }

        if (args != null)
        {
            // args must hold a boxed int, because unboxing any other type throws
            // InvalidCastException. With null args no clip is started here.
            int aniNum = (int)args;
            oneself.BSAnimation.PlayClip(aniNum);
        }
    }
    //------------------------------------------------------------------
    protected override void OnExitToState()
    {

    }
    //------------------------------------------------------------------
    protected override MY_FSM_ACTION_RESULT OnUpdate()
    {
        if (oneself.BSAnimation.IsFullNormalize())
        {

            // This runs only on a frame where the check passes. Until then the action keeps
            // returning RUNNING.
            state.Fsm.ChangeState(29, true);
            return MY_FSM_ACTION_RESULT.FINISH;

        }
        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT OnLateUpdate()
    {

        return MY_FSM_ACTION_RESULT.RUNNING;
    }

    protected override MY_FSM_ACTION_RESULT OnFixedUpdate()
    {

        return MY_FSM_ACTION_RESULT.RUNNING;
    }
}
