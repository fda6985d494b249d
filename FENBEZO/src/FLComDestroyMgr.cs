/*
 * Shows and removes scene objects on a schedule set in the inspector. In Awake, each destoryList
 * entry is queued on a MyTimeEventMgr. An entry with a positive startCallTime is hidden at once,
 * shown when that time comes and then passed to the removal step; other entries go straight to
 * removal. Removal is queued only when destroyCallTime is positive.
 */
using UnityEngine;
using FENBEZO.Core;
using System.Collections.Generic;

[AddComponentMenu("SolriRel/Util/DestroyMgr")]
public class FLComDestroyMgr : MonoBehaviour
{
	/// <summary>
	/// Seconds until this whole object is destroyed; zero leaves it in place.
	/// </summary>
	public float rootDestroyTime;

    [System.Serializable]
    public class FLDestroyInfo
    {
        public GameObject go;
        public float startCallTime;
        public float destroyCallTime;
    }

	public List<FLDestroyInfo> destoryList = new List<FLDestroyInfo>();

    private MyTimeEventMgr timeEvent = new MyTimeEventMgr();

    void Awake()
    {
        timeEvent.Initialize(this.gameObject, 0.0f, false);
        SetTimeEvent();
        timeEvent.Start();

        if(rootDestroyTime != 0)
            Destroy(this.gameObject, rootDestroyTime);
    }

    private void SetTimeEvent()
    { 
        for(int i = 0 ; i < destoryList.Count;++i)
        {   
            if(destoryList[i].startCallTime > 0)
            {
                // Hidden first so the object stays out of view until its start time arrives.
                destoryList[i].go.SetActive(false);

                MyTimeEventInfo info = new MyTimeEventInfo();
                info.id = 1;
                info.callTapTime = destoryList[i].startCallTime;
                info.count = 1;
                info.eventArgs = destoryList[i];
                info.isAccuracy = true;
                info.eventFunc = CallBackFunc;
                timeEvent.AddEvent(info);
            }
            else
            {
                SetDestoryCallBack(destoryList[i]);
            }
        }
    }

    private void CallBackFunc(float elapsedTime, object args)
    {
        FLDestroyInfo info = (FLDestroyInfo)args;

        // The removal wait is queued only after the object is shown, so for delayed entries
        // destroyCallTime counts from when it appears.
        info.go.SetActive(true);

        SetDestoryCallBack(info);
    }

    private void SetDestoryCallBack(FLDestroyInfo info)
    {
        if(info.destroyCallTime > 0)
        {
            MyTimeEventInfo destoryCallback = new MyTimeEventInfo();
            destoryCallback.id = 1;
            destoryCallback.callTapTime = info.destroyCallTime;
            destoryCallback.count = 1;
            destoryCallback.eventArgs = info;
            destoryCallback.isAccuracy = true;
            destoryCallback.eventFunc = CallBackDestroyChildGameObjectFunc;
            timeEvent.AddEvent(destoryCallback);
        }
    }

    private void CallBackDestroyChildGameObjectFunc(float elapsedTime, object args)
    {
        FLDestroyInfo info = (FLDestroyInfo)args;

        Destroy(info.go);
    }
}
