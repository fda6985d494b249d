/*
 * Drives the stun and dark-zone effects on one unit. ShowStunEffect and ShowDarkEffect create
 * effects through FLEffectMgr and remove them through the unit's FLComPivot; the dark-zone path
 * also starts a timer. ComBSUnit initializes this object in OnAwake and calls UpdateTick on every
 * tick. Once the timer reaches TIME_SHOW_DARK_SWORD, the left and right sword fix effects are
 * enabled and their animations restarted. Initialize must run first, because the show methods and
 * the timer use the stored pivot and game object.
 */
using UnityEngine;

using SolriRel;

public class BSUnitEffectPromise
{
    //----------------------- 상수 ------------------------------

    private const float TIME_SHOW_DARK_SWORD = 1.2f;

    //--------------------- 필드 ------------

    // -------- 컴포넌트 : 일반화 --------
    private ComBSUnit bsUnit;
    private FLComPivot comPivot;
    private GameObject gameObject;

    // -------- 이벤트 처리 --------

    // 다크소드 
    private bool isStartTimeShowDarkSword = false; // 다크소드 보여지는 타임 시작 유무
    private float curElapsedTimeShowDarkSword = 0.0f; // 다크소드 보여지고 있는 동안 누적되는 경과 시간

    //------------------>>메소드<<------------------
    public void Initialize(ComBSUnit bsUnit, FLComPivot comPivot)
    {
        this.bsUnit = bsUnit;
        this.comPivot = comPivot;

        // The unit's game object is cached and passed as both arguments of every MakeEffect call.
        gameObject = this.bsUnit.gameObject;

        Clear();
    }

    /// <summary>
    /// Clear only cancels the pending sword timer and never removes effects, so ResetData leaves
    /// any created effects in place.
    /// </summary>
    private void Clear()
    {
        curElapsedTimeShowDarkSword = 0.0f;
        isStartTimeShowDarkSword = false;
    }

    /** 스턴 효과 보여줌. */
    public void ShowStunEffect(bool isShow)
    {
        if (isShow)
        {
            FLEffectMgr.Instance.MakeEffect(21, gameObject, gameObject);
        }
        else
        {
            comPivot.DeletePromiseEffect(21);
        }
    }

    /** 지정한 시간에 따라 처리 될 이벤트 처리. */
    public void UpdateTick(float elapsedTime)
    {
        //--------------------- 다크 소드 ----------------------------

        // 다크소드 보여방
        if (isStartTimeShowDarkSword)
        {
            // Example: ticks of 0.5 give 0.5, 1.0 and 1.5. The third tick reaches 1.2, so the
            // swords appear then, and the 0.3 overshoot is dropped by the reset below.
            curElapsedTimeShowDarkSword += elapsedTime; // 누적
            // 보여질 시간 「만큼」 을 기다린 후 실행
            if (curElapsedTimeShowDarkSword >= TIME_SHOW_DARK_SWORD)
            {
                // The timer is disarmed before the effects are enabled, so the swords fire once
                // for each ShowDarkEffect(true).
                isStartTimeShowDarkSword = false;
                curElapsedTimeShowDarkSword = 0.0f;

                comPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_SWORD_EFFECT_LEFT, true);
                comPivot.EnablePromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_SWORD_EFFECT_RIGHT, true);

                // 한번 재생되면 자동 비활성 됨으로 다시 재생
                GameObject go = comPivot.FindPromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_SWORD_EFFECT_LEFT);
                // The pivot lookup can return null when no object is held for the id, and then
                // that side is skipped.
                if (go != null)
                {
                    go.animation.Stop();
                    go.animation.Play();
                }
                GameObject go1 = comPivot.FindPromiseFixEffect((int)DefineGamePlay.EFFECT_PROMISE_ID.FIX_SWORD_EFFECT_RIGHT);
                if (go1 != null)
                {
                    go1.animation.Stop();
                    go1.animation.Play();
                }
            }
        }
    }

    /** 다크존 효과 보여줌. */
    public void ShowDarkEffect(bool isShow)
    {
        if (isShow)
        {
            
            // While effect 62 is already on the pivot, a repeat call neither creates a second copy
            // nor restarts the timer.
            if (comPivot.IsContationPromiseEffect(62))
            {
                return;
            }
            FLEffectMgr.Instance.MakeEffect
                (62, gameObject, gameObject);

            isStartTimeShowDarkSword = true;
        }
        else
        {
            // Hiding also cancels a sword timer that has not fired yet.
            comPivot.DeletePromiseEffect(62);
            Clear();
        }
    }
	
    /** 데이터 초기화. */
    public void ResetData()
    {
        Clear();
    }
}
