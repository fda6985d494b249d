/*
 * Runs callbacks after a delay, once or repeatedly, driven by this component's Update. New
 * registers a callback and returns an increasing handle. Update adds each frame's delta to each
 * item's elapsed time and fires the item once elapsed reaches callTime. GetItem and Remove find
 * items by that handle.
 */
using System.Collections.Generic;
using UnityEngine;

public class MySelfTimer : MonoBehaviour
{
    public class SelfFunc
    {
        public int index = -1;
        public bool isRepeat;
        // Function Call
        public CallFunc callFunc;
        public object arg;
        // Timer
        public float elapsedTime;
        public float callTime;
    }
    public delegate void CallFunc(object arg);

    protected List<SelfFunc> funcList = new List<SelfFunc>();
    protected int lateIndex = -1;

    /// <summary>
    /// Any item added with New before this component's Start runs is discarded here.
    /// </summary>
    void Start()
    {
        funcList.Clear();
    }

    void Update()
    {
        for (int i = 0; i < funcList.Count; i++)
        {
            SelfFunc item = funcList[i];

            // The check comes before the time is added, so with callTime 1.0 and 0.3-second frames
            // elapsed goes 0.3, 0.6, 0.9, 1.2 and the call fires on the fifth Update; callTime 0
            // fires on the first.
            if (item.elapsedTime >= item.callTime)
            {
                if (item.callFunc != null)
                {
                    item.callFunc(item.arg);
                }

                if (item.isRepeat)
                {
                    // Reset to zero rather than reduced by callTime, so any overshoot is lost and
                    // each repeat starts a fresh count.
                    item.elapsedTime = 0.0f;
                }
                else
                {
                    funcList.RemoveAt(i);
                    // Steps back so the item shifted into this slot is still visited this frame.
                    i--;
                }
            }
            else
            {
                item.elapsedTime += Time.deltaTime;
            }
        }
    }

    public int New(CallFunc func, float callTime, object arg, bool repeat)
    {
        SelfFunc ap = new SelfFunc();
        ap.index = ++lateIndex;
        ap.callFunc = func;
        ap.arg = arg;
        ap.callTime = callTime;
        ap.elapsedTime = 0;
        ap.isRepeat = repeat;

        funcList.Add(ap);

        return lateIndex;
    }
    public SelfFunc GetItem(int index)
    {
        for (int i = 0; i < funcList.Count; i++)
        {
            if (funcList[i].index == index)
                return funcList[i];
        }

        return null;
    }
    public void Remove(int index)
    {
        for (int i = 0; i < funcList.Count; i++)
        {
            if (funcList[i].index == index)
            {
                funcList.RemoveAt(i);
                break;
            }
        }
    }
    public bool Remove(SelfFunc func)
    {
        return funcList.Remove(func);
    }
    public void Clear()
    {
        funcList.Clear();
    }
}
