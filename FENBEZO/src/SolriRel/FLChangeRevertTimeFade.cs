/*
 * Drives an FLIChangeRevertProcFade through timed phases: a change phase of changeTime, an
 * optional stay phase of stayTime and an optional revert phase of revertTime, repeated
 * maxLoopCount times. updateFunc holds the current phase. Each phase adds the frame time, reports
 * progress to proc as elapsed divided by duration, and on reaching its duration carries the
 * overshoot into the next phase. FADE_IN_OUT_IN changes with FadInOut and reverts with FadOutIn;
 * FADE_OUT_IN_OUT uses the opposite pair. Initialize must be called before Update, which returns
 * true once all loops finish, after calling proc.End.
 */
namespace SolriRel
{
/// <summary>
/// Fade in out의 기능<br>
/// changeTime기간동안 ChangeRevert의 프로세스가 변경이 되고 스테이되고
/// revertTime기간동안 원상복귀된다.
/// 
/// 단, FADE_IN_OUT_IN은 changeTime기간동안 FadeIn하고 revertTime기간동안 FadeIn하고
/// stayTime을 변경한 값상태로 스테이한다.
/// <br>FADE_OUT_IN_OUT는 changeTime기간동안 FadeOut하고 revertTime기간동안 FadeOut하도록하고
/// stayTime을 변경한 값상태로 스테이한다.</br>
/// </summary>
public class FLChangeRevertTimeFade : FLChangeRevertTime
{
    public enum FADE_TYPE: int
    {
        FADE_IN_OUT_IN,
        FADE_OUT_IN_OUT,
    }

    /// <summary>
    /// Number of full change/stay/revert cycles before Update reports completion; the shorter
    /// constructor sets it to 1.
    /// </summary>
    int maxLoopCount;
    float changeTime;
	float revertTime;
	float stayTime;

    
    FADE_TYPE fadeType;

    int curLoopCnt;
    /// <summary>
    /// Time into the current phase. On a phase switch, the overshoot past the old phase's length is
    /// kept so no frame time is lost.
    /// </summary>
    float curElpasedTime;
    
    delegate bool DelegateUpdateFunc(float elapsedTime);
    
    FLIChangeRevertProcFade proc;
    /// <summary>
    /// Current phase handler; it returns true when the last phase of one cycle has ended.
    /// </summary>
    DelegateUpdateFunc updateFunc;

    public FLChangeRevertTimeFade(float changeTime, float revertTime, float stayTime, FADE_TYPE fadeType)
        : this(changeTime, revertTime, stayTime, fadeType, 1)
    {
    }

    public FLChangeRevertTimeFade(float changeTime, float revertTime, float stayTime, FADE_TYPE fadeType, int maxLoopCount)
    {
        // Marks this as a fade process, so FLChangeRevertMgr.AddWithTime routes it to its fade
        // branch.
        this.timeType = TIME_TYPE.FADE_IN_OUT;

        this.changeTime = changeTime;
		this.revertTime = revertTime;
		this.stayTime = stayTime;
        this.maxLoopCount = maxLoopCount;
        
        this.fadeType = fadeType;

        curLoopCnt = 0;
    }

    /// <summary>
    /// FadeProc을 초기화.
    /// </summary>
    /// <param name='proc'>
    /// Proc.
    /// </param>
    public void Initialize(FLIChangeRevertProcFade proc)
    {
        this.proc = proc;

        // Any fadeType other than FADE_IN_OUT_IN takes the else branch, which runs the
        // FADE_OUT_IN_OUT sequence.
        if (fadeType == FADE_TYPE.FADE_IN_OUT_IN)
        {            
            proc.Start();
            proc.StartFadeInOut();
            
            updateFunc = new DelegateUpdateFunc(UpdateFadeInOutWithInOutIn);
        }
        else
        {
            proc.Start();
            proc.StartFadeOutIn();

            updateFunc = new DelegateUpdateFunc(UpdateFadeOutInWithOutInOut);
        }
        curElpasedTime = 0;
    }


    /// <summary>
    /// 프로세스를 처리
    /// </summary>
    /// <param name='elapsedTime'>
    /// Elapsed time.
    /// </param>
    public override bool Update(float elapsedTime)
    {
        if (updateFunc(elapsedTime))
        {
            // Each true from a phase handler counts one finished cycle. With maxLoopCount 3, the
            // first two cycles restart the change phase, and the third calls proc.End and returns
            // true. A maxLoopCount of 0 or less still runs one cycle.
            curLoopCnt++;

            // 루프회수 체크
            if (curLoopCnt >= maxLoopCount)
            {
                proc.End();

                return true;
            }

            // A restarted cycle calls only the change-phase start on proc; proc.Start runs once,
            // in Initialize.
            if (fadeType == FADE_TYPE.FADE_IN_OUT_IN)
            {
                proc.StartFadeInOut();
                updateFunc = new DelegateUpdateFunc(UpdateFadeInOutWithInOutIn);
            }
            else
            {
                proc.StartFadeOutIn();
                updateFunc = new DelegateUpdateFunc(UpdateFadeOutInWithOutInOut);
            }
        }

        return false;
    }

    bool UpdateFadeInOutWithInOutIn(float elapsedTime)
    {
        curElpasedTime += elapsedTime;

        // stayTime과 revert기간이 있으며 stay처리 시작
        if (curElpasedTime >= changeTime)
        {
            // time처리가 끝나면 revert처리가 시작된다.
            if (stayTime > 0f)
            {
                proc.StartStay();

                updateFunc = new DelegateUpdateFunc(UpdateFadeStayWithInOuIn);

                // Example: with changeTime 1, a frame that brings elapsed to 1.05 starts the stay
                // phase at 0.05, and proc.Stay receives 0.05 / stayTime at once.
                curElpasedTime = (curElpasedTime - changeTime);

                proc.Stay(curElpasedTime / stayTime);
            }
            else if (revertTime > 0f)
            {
                proc.StartFadeOutIn();

                updateFunc = new DelegateUpdateFunc(UpdateFadeOutInWithInOutIn);

                curElpasedTime = (curElpasedTime - changeTime);

                proc.FadOutIn(curElpasedTime / revertTime);
            }
            else
            {
                // With no stay and no revert time, the cycle ends as soon as the change phase
                // does, and elapsed is reset rather than carried over.
                curElpasedTime = 0;
                return true;
            }
        }
        // stay or revert 처리
        else
        {
            // Progress fraction for the change phase; for example, changeTime 2 and elapsed 0.5
            // pass 0.25.
            proc.FadInOut(curElpasedTime / changeTime);
        }

        return false;
    }

    bool UpdateFadeStayWithInOuIn(float elapsedTime)
    {
        curElpasedTime += elapsedTime;

        // stayTime과 revert기간이 있으며 stay처리 시작
        if (curElpasedTime >= stayTime)
        {
            // time처리가 끝나면 revert처리가 시작된다.
            if (revertTime > 0f)
            {
                proc.StartFadeOutIn();

                updateFunc = new DelegateUpdateFunc(UpdateFadeOutInWithInOutIn);

                curElpasedTime = curElpasedTime - stayTime;
                proc.FadOutIn(curElpasedTime / revertTime);
            }
            else
            {
                curElpasedTime = 0;
                return true;
            }
        }
        // stay or revert 처리
        else
        {
            // Stay receives the fraction of stayTime that has elapsed.
            proc.Stay(curElpasedTime / stayTime);
        }

        return false;
    }

    bool UpdateFadeOutInWithInOutIn(float elapsedTime)
    {
        curElpasedTime += elapsedTime;

        // stayTime과 revert기간이 있으며 stay처리 시작
        if (curElpasedTime >= revertTime)
        {
            // Reaching revertTime ends the cycle; the leftover time is dropped, so the next loop
            // starts at 0.
            curElpasedTime = 0;
            
            return true;
        }
        // stay or revert 처리
        else
        {
            proc.FadOutIn(curElpasedTime / revertTime);
        }
        
        return false;
    }



    /// <summary>
    /// Mirror of the FADE_IN_OUT_IN change phase, using FadOutIn for progress and FadInOut for the
    /// revert that follows.
    /// </summary>
    bool UpdateFadeOutInWithOutInOut(float elapsedTime)
    {
        curElpasedTime += elapsedTime;

        // stayTime과 revert기간이 있으며 stay처리 시작
        if (curElpasedTime >= changeTime)
        {
            // time처리가 끝나면 revert처리가 시작된다.
            if (stayTime > 0)
            {
                proc.StartStay();

                updateFunc = new DelegateUpdateFunc(UpdateFadeStayWithOutInOut);

                curElpasedTime = curElpasedTime - changeTime;

                proc.Stay(curElpasedTime / stayTime);
            }
            else if (revertTime > 0f)
            {
                proc.StartFadeInOut();

                updateFunc = new DelegateUpdateFunc(UpdateFadeInOutWithOutInOut);

                curElpasedTime = curElpasedTime - changeTime;

                proc.FadInOut(curElpasedTime / revertTime);
            }
            else
            {
                curElpasedTime = 0;
                return true;
            }
        }
        // stay or revert 처리
        else
        {
            proc.FadOutIn(curElpasedTime / changeTime);
        }

        return false;
    }


    bool UpdateFadeStayWithOutInOut(float elapsedTime)
    {
        curElpasedTime += elapsedTime;

        // stayTime과 revert기간이 있으며 stay처리 시작
        if (curElpasedTime >= stayTime)
        {
            // time처리가 끝나면 revert처리가 시작된다.
            if (revertTime > 0f)
            {
                proc.StartFadeInOut();

                updateFunc = new DelegateUpdateFunc(UpdateFadeInOutWithOutInOut);

                curElpasedTime = curElpasedTime - stayTime;
                proc.FadInOut(curElpasedTime / revertTime);
            }
            else
            {
                // Without a revert phase, the cycle ends right after the stay.
                curElpasedTime = 0;
                return true;
            }
        }
        // stay or revert 처리
        else
        {
            proc.Stay(curElpasedTime / stayTime);
        }

        return false;
    }


    /// <summary>
    /// Revert phase for FADE_OUT_IN_OUT, which reports elapsed / revertTime to FadInOut until
    /// revertTime is reached.
    /// </summary>
    bool UpdateFadeInOutWithOutInOut(float elapsedTime)
    {
        curElpasedTime += elapsedTime;

        // stayTime과 revert기간이 있으며 stay처리 시작
        if (curElpasedTime >= revertTime)
        {
            curElpasedTime = 0;

            return true;
        }
        // stay or revert 처리
        else
        {
            proc.FadInOut(curElpasedTime / revertTime);
        }

        return false;
    }
}
}
