/*
 * Drives one PvP production over time. init copies the data and computes the total length. During
 * the delay, each process call does no work. After the delay, it spawns a PVP_Production_Key child
 * for each time key whose start has been reached, releases keys queued for deletion and processes
 * the rest. It then advances the clock by the frame time times timeLineScale. isPlay tells the
 * caller when to stop, and release reports completion to the manager by id.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVP_Production_TimeLine : MonoBehaviour
{
    public PVP_Production_Data data;

    float totalTime;
    float elapsedTime;
    public float processTime { get { return elapsedTime; } }

    int counter;
    public float getTotalTime() { return totalTime; }
    int getCount() { return counter++; }

    bool stop;
    public void Stop() { stop = true; }

    List<PVP_Production_Key> keyList;
    List<PVP_Production_Key> deleteKeyList;

    public void init(PVP_Production_Data data_, int id_)
    {
        data = new PVP_Production_Data();
        data.Copy(data_);

        // The total length includes the start delay; for example, totalTime 2 and delayTime 0.5
        // give 2.5.
        totalTime = data.totalTime + data.delayTime;
        elapsedTime = 0.0f;

        counter = 0;

        // The caller's id overrides the copied one and is what release reports.
        data.id = id_;

        keyList = new List<PVP_Production_Key>();
        deleteKeyList = new List<PVP_Production_Key>();
    }

    public void release()
    {
        PVP_Production_Mgr.Instance.TimeLineCompleteFunc(data.id);
        Destroy(gameObject, 0.1f);
    }

    public void releaseNoCallBackFunc()
    {
        Destroy(gameObject, 0.1f);
    }

    void OnDestroy()
    {
        data = null;
        keyList = null;
        deleteKeyList = null;
    }
    
    public void process(float elapsedTime_)
    {
        //delay Time check
        if (checkDelayTime())
        {
        }
        else
        {
            checkTimeKey();
            // Deletions run before keyProcess so that released keys are not processed; keys queued
            // during keyProcess are removed on the next call.
            deleteKeyProcess();
            keyProcess();
        }

        // Time advances after processing, so the first call works at time zero.
        elapsedTime += (elapsedTime_ * data.timeLineScale);
    }

    public void deleteProductionGroup(PVP_Production_Key group_)
    {
        if (keyList.Contains(group_))
        {
            deleteKeyList.Add(group_);
        }
    }

    public bool isPlay()
    {
        if (stop) return false;
        if (totalTime > processTime) return true;
        // Keeps running past totalTime while any key is still live or waiting for deletion.
        if (keyList.Count > 0 || deleteKeyList.Count > 0) return true;

        return false;
    }
    
    void deleteKeyProcess()
    {
        foreach(PVP_Production_Key child in deleteKeyList)
        {
            if (keyList.Contains(child))
            {
                keyList.Remove(child);
            }

            child.release();
        }

        deleteKeyList.Clear();
    }

    void keyProcess()
    {
        foreach (PVP_Production_Key child in keyList)
        {
            if (child == null)
            {
                continue;
            }

            child.process(processTime);
        }
    }

    bool checkDelayTime()
    {
        if (processTime < data.delayTime)
        {
            return true;
        }

        return false;
    }

    void checkTimeKey()
    {
        foreach (PVP_Production_Data_TimeKey child in data.key)
        {
            if (child.getActive() == true) continue;

            // Each time key fires once, when the time reaches its activeTime plus the delay;
            // activeTime 1.0 with delay 0.5 fires on the first call at 1.5 or later.
            if (processTime >= (child.activeTime + data.delayTime))
            {
                child.setActive(true);
                makeProductionGroup(child);
            }
        }
    }

    void makeProductionGroup(PVP_Production_Data_TimeKey key_)
    {
        GameObject obj = new GameObject("Key<count:" + getCount() + ">_" + "groupId:" + key_.mainGroup.id);
        obj.transform.parent = transform;
        obj.AddComponent<PVP_Production_Key>();

        PVP_Production_Key child = obj.GetComponent<PVP_Production_Key>();
        child.init(this, key_);

        keyList.Add(child);
    }
}
