/*
 * A per-object timer component with three modes, chosen by which Init overload is called: a
 * one-shot callback after completeTime, a repeating tick plus a one-shot completion, or a
 * repeating tick with no end. Init stores the delegates and points updateFunc at the matching
 * routine. Update calls that routine every frame unless paused. Time is summed from
 * Time.deltaTime, so it follows Unity's time scale. Pause and Resume follow the component being
 * disabled and enabled.
 */
using UnityEngine;

namespace FENBEZO.Core
{
    public class ComMyTick : MonoBehaviour
    {
        public delegate void DelegateCompleteFunc();
        public delegate void DelegateOnTick(float tapTickTime);
        public delegate void DelegateUpdate();
        
        private enum TYPE
        {
            COMPLETE_TIME,
            TAP_TICK_COMPLETE_TIME,
            TAP_TICK_CONTINUOUS
        };
        
        private bool isInit;
        private DelegateOnTick tickFunc;
        private float curElapsedTime;
        private float totalElapsedTime;
        private float completeTime;
        private float tapTick = 0.2f;
        private float baseTotalTime;
        private bool isPause;
        private bool isDestoryWhenComplete;
        private bool isCompleted;
        private DelegateUpdate updateFunc;
        
        private DelegateUpdate originalUpdateFunc;
        private DelegateCompleteFunc completeFunc;
        
        public bool Init(DelegateOnTick tickFunc, float tapTick)
        {
            // Continuous ticking. completeTime and completeFunc are never checked in this mode.
            return Init(tickFunc, tapTick, null, 0.0f, false, TYPE.TAP_TICK_CONTINUOUS);
        }
        
        public bool Init(DelegateOnTick tickFunc, float tapTick, DelegateCompleteFunc comFunc, float completeTime, bool isDestoryWhenComplete)
        {
            return Init(tickFunc, tapTick, comFunc, completeTime, isDestoryWhenComplete, TYPE.TAP_TICK_COMPLETE_TIME);
        }
        
        public bool Init(DelegateCompleteFunc comFunc, float completeTime, bool isDestoryWhenComplete)
        {
            // Completion-only mode. tapTick is set to 0 here, but UpdateOneCallAfterTime never
            // reads it.
            return Init(null, 0.0f, comFunc, completeTime, isDestoryWhenComplete, TYPE.COMPLETE_TIME);
        }
        
        private bool Init(DelegateOnTick tickFunc, float tapTick, DelegateCompleteFunc comFunc, 
                          float completeTime, bool isDestoryWhenComplete, TYPE type)
        {
            // Init does not clear curElapsedTime or totalElapsedTime, so re-initializing a running
            // timer keeps its accumulated time. Call Reset first for a fresh start.
            this.tickFunc = tickFunc;
            this.tapTick = tapTick;
            this.completeTime = completeTime;
            this.completeFunc = comFunc;
            this.isDestoryWhenComplete = isDestoryWhenComplete;
            this.isCompleted = false;
            this.isInit = true;
            
            if( type == TYPE.COMPLETE_TIME )
            {
                this.updateFunc = UpdateOneCallAfterTime;
            }
            else if( type == TYPE.TAP_TICK_COMPLETE_TIME )
            {
                this.updateFunc = UpdateWithTotalTime;
            }
            else
            {
                this.updateFunc = UpdateWithoutTotalTime;
            }
            
            
            return true;
        }
        
        /// <summary>
        /// Clears the counters and the completion latch so a completed timer can fire again. The
        /// mode, the delegates and the pause flag stay as they are.
        /// </summary>
        public void Reset()
        {
            this.curElapsedTime = 0.0f;
            this.totalElapsedTime = 0.0f;
            this.isCompleted = false;
        }
        
        void Start()
        {
            if( isInit == false )
                Debug.Log("Not initialize");
        }
        
        void OnEnable()
        {
            this.Resume();
        }
        
        void OnDisable()
        {
            this.Pause();
        }
        
        void Update()
        {
            // Pausing only skips the routine. No time is added while paused, so the timer carries
            // on from where it stopped.
            if( isPause == true )
                return;
            
            this.updateFunc();
        }
        
        void UpdateOneCallAfterTime()
        {
            this.totalElapsedTime += Time.deltaTime;
            
            // The strict comparison and the isCompleted latch mean completeFunc fires once, on the
            // first frame where the total passes completeTime.
            if( this.isCompleted == false && this.completeTime < this.totalElapsedTime )
            {
                this.isCompleted = true;
                if( completeFunc != null )
                {
                    completeFunc();
                }
                
                if( isDestoryWhenComplete == true )
                {
                    // Removes only this component, not its GameObject.
                    Destroy(this);
                }
            }
        }
        
        void UpdateWithTotalTime()
        {
            this.curElapsedTime += Time.deltaTime;
            this.totalElapsedTime += Time.deltaTime;
            
            if( curElapsedTime > tapTick )
            {
                // Catches up after long frames. With tapTick 0.2 and 0.45 s accumulated, tapCount
                // is 2, tickFunc receives 0.2 twice, and 0.05 is carried over.
                int tapCount = (int)(curElapsedTime/(tapTick));
                
                // The remainder is reduced even when tickFunc is null, so ticks that come due with
                // no callback are dropped rather than queued.
                curElapsedTime = curElapsedTime - (tapCount * tapTick);
                
                // Call Function
                if( tickFunc != null )
                {
                    for(int i = 0; i < tapCount; i++ )
                    {
                        tickFunc(tapTick);
                    }
                }
            }
            
            // This check runs after the ticks, so any ticks due in the completing frame run before
            // completeFunc.
            if( isCompleted == false && completeTime < totalElapsedTime )
            {
                isCompleted = true;
                if( completeFunc != null )
                {
                    completeFunc();
                }
                
                if( isDestoryWhenComplete == true )
                {
                    Destroy(this);
                }
            }
        }
        
        /// <summary>
        /// Same tick logic as UpdateWithTotalTime but without the completion check.
        /// totalElapsedTime still grows, but nothing here reads it.
        /// </summary>
        void UpdateWithoutTotalTime()
        {
            this.curElapsedTime += Time.deltaTime;
            this.totalElapsedTime += Time.deltaTime;
            
            if( curElapsedTime > tapTick )
            {
                int tapCount = (int)(curElapsedTime/(tapTick));
                
                curElapsedTime = curElapsedTime - (tapCount * tapTick);
                
                // Call Function
                if( tickFunc != null )
                {
                    for(int i = 0; i < tapCount; i++ )
                    {
                        tickFunc(tapTick);
                    }
                }
            }
        }
        
        public void Pause()
        {
            isPause = true;
        }
        
        public void Resume()
        {
            isPause = false;
        }
        
        public void ResetTime( float completeTime )
        {
            this.Reset();
            // The new deadline is measured from zero again, because Reset has just cleared
            // totalElapsedTime.
            this.completeTime = completeTime;
        }
        
        public void ResetTime()
        {
            this.Reset();
        }
    }
}
