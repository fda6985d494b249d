/*
 * Repeats a skill's floor effect on its unit for a fixed duration. Start stores the settings,
 * tells the unit's pivot to cycle collider checks with colliderCyclicTime, and arms both timers.
 * Update is called from ComBSUnit's tick and spawns the effect every createCyclicTime until
 * totalTime has passed. Initialize must supply the unit before Start is called.
 */
using UnityEngine;

using SolriRel;

public class BSUnitFloor
{
    //-------------------------------- Field ---------------
    // ---------- 데이터로부터 받아온 정보 --------
    private int effectID;
    private float totalTime;
    private float createCyclicTime;
    private ComBSUnit unit;
    private BSSkill bsSkill;
    private DefineGamePlay.ELEMENT_TYPE elementType;
    private int damage;

    // ---------- 경과 시간 --------
    private float curTotalElapsedTime;
    private float curCyclicElapsedTime;

    // ---------- 진행 여부 --------
    private bool isStart;

    // ------------------------- 내부 메소드 ------------------
    public void Initialize(ComBSUnit unit)
    {
        this.unit = unit;
    }

    public void Start(BSSkill bsSkill, int effectID, float totalTime, float createCyclicTime, float colliderCyclicTime)
    {
        // While a floor is running, further Start calls are ignored, so new settings take effect
        // only after the duration ends or Stop is called.
        if (!isStart)
        {
            this.effectID = effectID;
            this.totalTime = totalTime;
            this.createCyclicTime = createCyclicTime;
            this.bsSkill = bsSkill;

            curTotalElapsedTime = 0.0f;
            curCyclicElapsedTime = 0.0f;

            unit.ComPivot.StartColliderCyclic(effectID, colliderCyclicTime);

            isStart = true;
        }
    }

    /// <summary>
    /// Stop only clears the running flag; it does not touch the collider cycling started on the
    /// pivot.
    /// </summary>
    public void Stop()
    {
        isStart = false;
    }

    // 스킬 관련 연출이 실제로 실행된다.
    public void Update(float elapsedTime)
    {
        if (isStart)
        {
            // 첫 번째 항목은 전체 지속시간이고, 두 번째 항목은 생성 순환 주기입니다.
            curTotalElapsedTime += elapsedTime;
            curCyclicElapsedTime += elapsedTime;

            // 지속 시간이 끝나면 종료
            if (curTotalElapsedTime >= totalTime)
            {
                // Ending here does not skip the cyclic check below, so an effect can still spawn
                // on the final tick.
                curTotalElapsedTime = 0.0f;
                isStart = false;
            }

            if (curCyclicElapsedTime >= createCyclicTime)
            {
                // The timer is reset to zero, not reduced, so overshoot is lost. Example: with
                // createCyclicTime 0.5 and ticks of 0.3, effects spawn at 0.6 and then at 1.2.
                curCyclicElapsedTime = 0.0f;
                FLEffectMgr.Instance.MakeEffect(effectID, unit.gameObject, unit.gameObject, bsSkill);
            }
        }
    }
}
