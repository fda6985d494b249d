/*
 * Base for a single production keyframe. init copies its data and marks it active, and play
 * reports whether the timeline time has reached the keyframe's delay. Subclasses clear Action when
 * their work is done, so the owning key stops playing them.
 */
using UnityEngine;

public class PVP_Production_KeyFrame : MonoBehaviour
{
    public PVP_Production_Data_KeyFrame data;

    public PVP_Production_Object_Type sourceTarget;
    public PVP_Production_Object_Type destTarget;

    bool action = false;
    public bool Action
    {
        get { return action; }
        set { action = value; }
    }

    public float activeTime;

    public bool isPlay()
    {
        return action;
    }

    void OnDestroy()
    {
        data = null;
    }

    public virtual void init(PVP_Production_Data_KeyFrame data_)
    {
        data = new PVP_Production_Data_KeyFrame();
        data.Copy(data_);

        action = true;
        activeTime = 0.0f;
    }

    public virtual void release()
    {
    }

    public virtual bool play(float processTime_)
    {
        bool isDelayTimePlayMode = true;
        // Example: with delayTime 0.5, a processTime of 0.3 returns false, so subclasses wait.
        if (processTime_ < data.delayTime)
        {
            isDelayTimePlayMode = false;
        }

        return isDelayTimePlayMode;
    }

    public virtual void pause()
    {
    }

    public virtual void stop()
    {
        action = false;
    }
}
