/*
 * Keyframe that starts one animation after its delay and stays active until the timeline time
 * passes the clip length.
 */
using UnityEngine;

public class PVP_Production_KeyFrame_Animation : PVP_Production_KeyFrame
{
    bool playAnimation = false;

    public override void init(PVP_Production_Data_KeyFrame data_)
    {
        base.init(data_);

        playAnimation = false;
        // The clip length is looked up through sourceTarget, which the owning key sets before
        // init.
        activeTime = PVP_Production_Mgr.Instance.getAnimationClipTime(data.resourceFileName, sourceTarget, data.useMirror);
    }

    public override bool play(float processTime_)
    {
        if(base.play(processTime_) == false)
        {
            return false;
        }

        if (!playAnimation)
        {
            playAnimation = true;
            PVP_Production_Mgr.Instance.playAnimation(data.resourceFileName, data.animationRoot, sourceTarget, data.useMirror, data.fixedPosition, data.callBackMsg);
        }
        else
        {
            // Checked only on calls after the start; for example, a clip length of 1.2 ends the
            // keyframe on the first call with time above 1.2.
            if (processTime_ > activeTime) Action = false;
        }

        return true;
    }
}
