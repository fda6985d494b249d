using UnityEngine;

public class ComboMaintenanceNoAttackState
{
    //유지 시간은 현재 NoAttackMaintenanceState가, 콤보로 넘어가는 0.5초로 돼있다.
    private const float m_MaintenaceTime = 0.5f;

    private float                 m_EndMaintenaceTime;          //유지 종료 시간
    private BSCtrlLinkAttack      m_CtrlLinkAttack;             
    private STATE                 m_State;                      //상태
    


    public ComboMaintenanceNoAttackState(BSCtrlLinkAttack ctrlLinkAttack)
    {
        m_CtrlLinkAttack = ctrlLinkAttack;
        m_State = STATE.NONE;
    }

    //유지를 시작한다.
    public void StartMaintenance()
    {
        if (m_State != STATE.START)
        {
            m_EndMaintenaceTime = Time.time + m_MaintenaceTime;
            m_State             = STATE.START;
        }
    }

    public void Update()
    {
        if (m_State == STATE.START && m_EndMaintenaceTime < Time.time)
        {
            m_CtrlLinkAttack.End();
            m_State = STATE.END;
        }
    }

    //CMD_END에 의해 어택이 끝나고 있으므로 이곳의 End는 순수하게 변수만 초기화 시키는 역할만 한다.
    public void EndMaintenance()
    {
        m_State = STATE.END;
    }

    private enum STATE : int
    {
        NONE = 0,   //아직 부르지 않음.
        START,      //유지 시작
        END         //끝나기 전에 EndMaintenance 함수를 부름
    }

}
