/*
 * One-shot keyframe that plays a resource effect after its delay and then ends.
 */
using UnityEngine;

using SolriRel;

public class PVP_Production_KeyFrame_Effect : PVP_Production_KeyFrame
{
    public override void init(PVP_Production_Data_KeyFrame data_)
    {
        base.init(data_);
    }

    public override bool play(float processTime_)
    {
        if(base.play(processTime_) == false)
        {
            return false;
        }

        EffectPlay();
        Action = false;

        return true;
    }

    void EffectPlay()
    {
        // A negative id plays nothing, yet play still ends the keyframe; the two messages are
        // joined with '+', so a and b give a+b.
        if (data.resourceID >= 0)
        {
			PVP_Production_Mgr.Instance.playEffect(data.resourceID, sourceTarget, data.callBackMsg + "+" + data.callBackMsg2, data.fixedPosition);
        }
    }
}
