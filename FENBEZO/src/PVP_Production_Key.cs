/*
 * Runs one time key of a PvP production. init copies the key data and builds a child GameObject
 * with one keyframe component per keyframe entry. The owning timeline calls process each frame
 * with its own elapsed time, and active keyframes are played. Once none is active, the key asks
 * the timeline to delete it, and the timeline then calls release.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVP_Production_Key : MonoBehaviour
{
    public PVP_Production_Data_TimeKey data;

    PVP_Production_TimeLine parentTimeLine;

    /// <summary>
    /// Numbers the keyframe object names; it is zeroed after init's first build.
    /// </summary>
    int counter;
    List<PVP_Production_KeyFrame> keyFrameList;

    int getCount() { return counter++; }

void OnDestroy()
{
    data = null;
    keyFrameList = null;
}

public void init( PVP_Production_TimeLine parentTimeLine_, PVP_Production_Data_TimeKey data_ )
{
    parentTimeLine = parentTimeLine_; 
    
    data = new PVP_Production_Data_TimeKey();
        data.Copy(data_);

    keyFrameList = new List<PVP_Production_KeyFrame>();

    reset();

    counter = 0;
}

public void reset()
{
    foreach (PVP_Production_Data_KeyFrame child in data.mainGroup.keyFrame)
    {
        makeProductionKeyFrame(child);
    }
}

public void release()
{
    foreach (PVP_Production_KeyFrame child in keyFrameList)
    {
        child.release();
    }

    // Children are destroyed with this object after the 0.1 second delay.
    Destroy(gameObject, 0.1f);
}

    public void process( float elapsedTime_ )
    {
        if (!isPlay())
        {
            // Deletion is deferred: the timeline removes and releases this key on its next process
            // pass.
            parentTimeLine.deleteProductionGroup(this);
            return;
        }
        
        foreach (PVP_Production_KeyFrame child in keyFrameList)
        {
            if( child.isPlay() ) child.play(elapsedTime_);
        }
    }

    public bool isPlay()
    {
        int visitChild = keyFrameList.Count;
        foreach (PVP_Production_KeyFrame child in keyFrameList)
        {
            if( child.isPlay() == false ) --visitChild;
        }

        // An empty list counts as finished, so a key whose keyframes were all NULL is deleted on
        // its first process call.
        return visitChild > 0 ? true : false;
    }

    void makeProductionKeyFrame(PVP_Production_Data_KeyFrame keyFrame_)
    {
        GameObject obj = new GameObject("KeyFrame<count:" + getCount() + ">_" + "keyFrameId:" + keyFrame_.id);
        obj.transform.parent = transform;

        // NULL entries get no object and no list entry.
        if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.NULL)
        {
            Destroy(obj);
            return;
        }
        else if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.EFFECT)
        {
            obj.AddComponent<PVP_Production_KeyFrame_Effect>();
        }
        else if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.ANIMATION)
        {
            obj.AddComponent<PVP_Production_KeyFrame_Animation>();
        }
        else if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.SOUND)
        {
            obj.AddComponent<PVP_Production_KeyFrame_Sound>();
        }
		else if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.EVENT)
        {
            obj.AddComponent<PVP_Production_KeyFrame_Event>();
        }
        else if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.CAMERA)
        {
             obj.AddComponent<PVP_Production_KeyFrame_Camera>();
        }
        else if (keyFrame_.keyFrameType == PVP_Production_Data_KeyFrame_Type.DIE)
        {
            obj.AddComponent<PVP_Production_KeyFrame_Die>();
        }

        // sourceTarget is set before init because the animation and die keyframes read it there to
        // look up the clip length.
        PVP_Production_KeyFrame child = obj.GetComponent<PVP_Production_KeyFrame>();
        child.sourceTarget = data.mainGroup.mainObjectType;
        child.init(keyFrame_);
        
        keyFrameList.Add(child);
    }
}
