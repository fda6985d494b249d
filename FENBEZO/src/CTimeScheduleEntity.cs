/*
 * Per-step actions for a TimeScheduler. Each subclass overrides process to forward the step key to
 * one scheduler method: animation, event, color, position or scale tween, UI sound or UI tweener.
 * The scheduler holds the step data, and these types only choose which of its methods runs for a
 * key.
 */
using UnityEngine;

public class TimeScheduleEntity
{
    public TimeScheduleEntity()
	{		
	}

    /// <summary>
    /// Default for a step with no action; it does nothing with scheduler_ or key_.
    /// </summary>
    public virtual void process(TimeScheduler scheduler_, int key_)
    {
    }
}

public class TimeScheduleEntityAni : TimeScheduleEntity
{
    public TimeScheduleEntityAni()
    {
    }

    public override void process(TimeScheduler scheduler_, int key_)
    {
        scheduler_.playAnimation(key_);
    }
}

public class TimeScheduleEntityEvt : TimeScheduleEntity
{
    public TimeScheduleEntityEvt()
    {
    }

    public override void process(TimeScheduler scheduler_, int key_)
    {
        // Delegates to sendEvent; the scheduler does the event handling.
        scheduler_.sendEvent(key_);
    }
}

public class TimeScheduleEntityTweenColor : TimeScheduleEntity
{
    public TimeScheduleEntityTweenColor()
    {
    }

    public override void process(TimeScheduler scheduler_, int key_)
    {
        scheduler_.playTweenColor(key_);
    }
}

public class TimeScheduleEntityTweenPos : TimeScheduleEntity
{
    public TimeScheduleEntityTweenPos()
    {
    }
    public override void process(TimeScheduler scheduler_, int key_)
    {
        scheduler_.playTweenPosition(key_);
    }
}

public class TimeScheduleEntityTweenScale : TimeScheduleEntity
{
    public TimeScheduleEntityTweenScale()
    {
    }
    public override void process(TimeScheduler scheduler_, int key_)
    {
        scheduler_.playTweenScale(key_);
    }
}

public class TimeScheduleEntityUISound : TimeScheduleEntity
{
    public TimeScheduleEntityUISound()
    {
    }
    public override void process(TimeScheduler scheduler_, int key_)
    {
        scheduler_.playUISound(key_);
    }
}

public class TimeScheduleEntityUITweener : TimeScheduleEntity
{
    public TimeScheduleEntityUITweener()
    {
    }
    public override void process(TimeScheduler scheduler_, int key_)
    {
        scheduler_.playUITweener(key_);
    }
}
