/*
 * One-shot keyframe: after its delay it sends both callback messages to the camera shake handler
 * as an object array, then ends.
 */
using UnityEngine;

public class PVP_Production_KeyFrame_Camera : PVP_Production_KeyFrame
{
    public override void init( PVP_Production_Data_KeyFrame data_ )
    {
        base.init(data_);
    }

    public override bool play(float processTime_)
    {
        if(base.play(processTime_) == false)
        {
            return false;
        }

        PVP_Production_Mgr.Instance.CameraShakeFunc(new object[] { data.callBackMsg, data.callBackMsg2 });
        Action = false;

        return true;
    }
}
