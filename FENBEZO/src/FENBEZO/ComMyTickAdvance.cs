/*
 * Runs registered callbacks at multiples of a fixed 0.1-second step. Init copies the TickAdvance
 * entries into an array. Update then turns elapsed game time into whole steps, adds them to every
 * entry's counter, and calls the entry's delegate once for each full countOTS steps.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO
{
    public class TickAdvance
    {
        public delegate void DelegateOnTick();

        public int countOTS;
        public DelegateOnTick func;

        public int curCount;
    }


    public class ComMyTickAdvance : MonoBehaviour
    {
        private const float TAP_TICK = 0.1f;
        private bool isInit;

        private float lasttapTick;
        private TickAdvance[] tickList;

        /// <summary>
        /// Stores references to the caller's own entries, so zeroing curCount changes those
        /// objects. Returns false at the first entry whose countOTS is 0 or less or whose func is
        /// null.
        /// </summary>
        public bool Init(List<TickAdvance> srcTickList)
        {
            this.isInit = true;

            tickList = new TickAdvance[srcTickList.Count];

            for (int i = 0; i < srcTickList.Count; i++)
            {
                tickList[i] = srcTickList[i];
                tickList[i].curCount = 0;

                if (tickList[i].countOTS <= 0 || tickList[i].func == null)
                    return false;
            }

            return true;
        }

        void Start()
        {
        }

        void OnEnable()
        {
            // Restarts the step clock so that time spent disabled is not replayed as a burst of
            // ticks.
            lasttapTick = Time.time;
        }

        void Update()
        {
            float ellapsedTimd = Time.time - lasttapTick;

            if (ellapsedTimd > TAP_TICK)
            {
                // Counts whole steps only. For example, 0.35 s elapsed gives 3 steps and moves
                // lasttapTick on by 0.3, carrying 0.05 into the next frame.
                int callCount = (int)(ellapsedTimd / TAP_TICK);
                lasttapTick += callCount * TAP_TICK;

                int callTimes = 0;

                foreach (TickAdvance tick in tickList)
                {
                    tick.curCount += callCount;

                    // With countOTS 2 and curCount 1, adding 3 steps gives 4, so func runs twice
                    // and curCount drops back to 0.
                    callTimes = tick.curCount / tick.countOTS;

                    if (callTimes > 0)
                    {
                        for(int i = 0; i < callTimes; i++)
                            tick.func();

                        tick.curCount = tick.curCount % tick.countOTS;
                    }
                }
            }
        }
    }
}
