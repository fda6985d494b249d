/*
 * Watches a character for being stuck and moves it back to the current trigger's player spawn
 * point. While the state is START, UpdateTick measures how far the character has moved from a
 * saved position. Moving at least characterSpawnRadius resets the saved position and the deadline.
 * Otherwise, once characterSpawnTime passes with the character in BRING_ON, DAMAGE_DOWN or DIE, it
 * calls Spawn. Start must run first to set the position and deadline; Stop pauses ticking, and
 * Resume calls Start again, which also restarts the timer.
 */
using UnityEngine;

public class NGCChaRePosByBug
{
  public enum STATE
  {
    NONE,
    START,
    PAUSE,
    END,
  }

  
  float m_RePosTime;
  float m_Dist;

  ComBSCharacter m_BSCharacter;
  STATE m_State;
  Vector3 m_SaveChaPos;

  public NGCChaRePosByBug(ComBSCharacter bsCharacter)
  {
    m_State = STATE.NONE;
    m_BSCharacter = bsCharacter;
    m_Dist = NGCDataMgr.Instance.DataVar.inGame.characterSpawnRadius;

  }

  public STATE State
  {
    get { return m_State; }
  }

  public void UpdateTick()
  {
    if (m_State == STATE.START)
    {
      // Distance is measured from the last saved position, not the previous frame, so slow drift
      // still counts once it adds up to the radius.
      if (Vector3.Distance(m_SaveChaPos, m_BSCharacter.transform.position) >= m_Dist)
      {
        m_SaveChaPos = m_BSCharacter.transform.position;
        m_RePosTime = Time.time + NGCDataMgr.Instance.DataVar.inGame.characterSpawnTime;
      }
      else
      {
        if (m_RePosTime <= Time.time)
        {
          {
            // Only these three states lead to a respawn; if time runs out in any other state,
            // nothing happens and the check repeats every tick until the state matches or the
            // character moves away.
            if(
              m_BSCharacter.MyFsm.Fsm.CurState.TypeID == BSFsmState.TYPE.BRING_ON ||
              m_BSCharacter.MyFsm.Fsm.CurState.TypeID == BSFsmState.TYPE.DAMAGE_DOWN ||
              m_BSCharacter.MyFsm.Fsm.CurState.TypeID == BSFsmState.TYPE.DIE 
            )
            {
              Spawn();
            }
          }
        }
      }
    }
  }

  public void Stop()
  {
    m_State = STATE.PAUSE;
  }
  public void Resume()
  {
    Start();
  }
  void Spawn()
  {
    if(FLComTriggerMgr.root != null)
    {
      if(
        (FLComTriggerMgr.root.CurTrigger != null) && 
        (FLComTriggerMgr.root.CurTrigger.playerSpawnGO != null)
      )
      {
        m_BSCharacter.transform.position = FLComTriggerMgr.root.CurTrigger.playerSpawnGO.transform.position;
      }
      // The character is forced into BRING_ON after the reset, so if it stays there and does not
      // move, another respawn follows each characterSpawnTime.
      m_SaveChaPos = m_BSCharacter.transform.position;
      m_RePosTime = Time.time + NGCDataMgr.Instance.DataVar.inGame.characterSpawnTime;
      m_BSCharacter.MyFsm.Fsm.ChangeState(BSFsmState.TYPE.BRING_ON);
    }
  }
  public void Start()
  {
    // Without a trigger manager the state is left unchanged, for example NONE, so UpdateTick keeps
    // doing nothing.
    if (FLComTriggerMgr.root == null)
    {
      return;
    }
    m_State = STATE.START;
    m_SaveChaPos = m_BSCharacter.transform.position;
    m_RePosTime = Time.time + NGCDataMgr.Instance.DataVar.inGame.characterSpawnTime;

  }
  public void End()
  {
    if (FLComTriggerMgr.root == null)
    {
      return;
    }

    m_State = STATE.END;
  }

}
