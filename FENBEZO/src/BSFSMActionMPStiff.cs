/*
 * Hit-stop action that freezes a character for a set time and then returns it to the state it came
 * from. Unlike the other actions here, it derives directly from MyFSMAction and fetches
 * ComBSFSMPGeneral itself during initialization. Entry saves the animation's normalized progress
 * and stops the clip. Each update adds frame time and, once StiffTime is reached, changes to
 * SaveStateID and passes the saved progress in NGCArgsStateStiff.
 */
using UnityEngine;

public class BSFSMActionMPStiff : FENBEZO.MyFSMAction
{
    // ＩＤ
	public BSFSMActionMPStiff()
	{
		name = "BSFSMActionMPStiff";
	}

    // 初期化
    protected override bool OnInitialize()
    {
        comGeneral = agent.GetComponent<ComBSFSMPGeneral>();
        // Initialization reports false when the agent has no ComBSFSMPGeneral.
        if (null == comGeneral)
        {
            return false;
        }
        return true;
    }

    // NOTE:ステートへ遷移したかどうか
    protected override void OnEnterToState(object args)
    {
        // The as-cast yields null for any other argument type.
        m_StiffArgs = args as NGCUnitStiffArgInfo;

        // キャラクターのアニメーションを一時停止させ、Normalizeを保存
        m_Normalize = comGeneral.Oneself.BSAnimation.Normalize();
        comGeneral.Oneself.BSAnimation.StopClip();

        m_CurElapsedTime = 0.0f;
    }

    protected override void OnExitToState()
    {
        // Ends the stiff on the character whenever the state is left.
        comGeneral.Oneself.Stiff.EndStiff();
    }

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnUpdate()
	{
        // 経過時間を積算
        m_CurElapsedTime += Time.deltaTime;

        // 規定時間を超えていたらキャラクターのアニメーションを再開し、元のステートヘ戻す
        if (m_CurElapsedTime >= m_StiffArgs.StiffTime)
        {
            comGeneral.Oneself.MyFsm.Fsm.ChangeState(m_StiffArgs.SaveStateID, new NGCArgsStateStiff(m_Normalize));
            return FENBEZO.MY_FSM_ACTION_RESULT.FINISH;
        }

		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override FENBEZO.MY_FSM_ACTION_RESULT OnLateUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}
	
	protected override FENBEZO.MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return FENBEZO.MY_FSM_ACTION_RESULT.RUNNING;
	}


    private ComBSFSMPGeneral comGeneral;

    // 進行速度
    private float m_Normalize;

    // 引数情報
    private NGCUnitStiffArgInfo m_StiffArgs;

    // 経過時間
    private float m_CurElapsedTime;
}
