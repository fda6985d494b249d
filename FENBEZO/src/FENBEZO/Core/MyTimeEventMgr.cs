/*
 * Schedules timed callbacks. MyTimeEventInfo describes an event: its interval, repeat count,
 * argument, accuracy mode and delegates. MyTimeEvent holds the running state of one event and
 * decides when it fires. The two manager classes attach a ComMyTimeEventProcess component to a
 * GameObject and forward every call to it. MyTimeEventGenericMgr<T> is a lazily created singleton
 * per type argument, while MyTimeEventMgr can be created freely; in both, Initialize must run
 * before any other call, because comProcess is null until then.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO.Core
{
    public class MyTimeEventInfo
    {
        public delegate void DelegateCompleteFunc();
        /// <summary>
        /// Receives the time credited to this call and the event's eventArgs.
        /// </summary>
        public delegate void DelegateTimeEventFunc(float elapsedTime, object args);

        public int id;
        public float callTapTime;
        /// <summary>
        /// 0 means the event repeats without end. A positive value is the number of calls after
        /// which completeFunc runs and the event reports itself finished.
        /// </summary>
        public int count;
        public object eventArgs;
        /// <summary>
        /// True keeps any overshoot past callTapTime for the next interval; false discards it (see
        /// MyTimeEvent).
        /// </summary>
        public bool isAccuracy;
        public DelegateTimeEventFunc eventFunc;
        public DelegateCompleteFunc completeFunc;
    }

    public class MyTimeEventGenericMgr<T>
    {
        /// <summary>
        /// Static fields of a generic class are separate for each closed type, so each T gets its
        /// own instance and its own component.
        /// </summary>
        private static volatile MyTimeEventGenericMgr<T> instance;
        
		private ComMyTimeEventProcess comProcess;
        private bool isCallInitialize;

        private MyTimeEventGenericMgr() {}


        public static MyTimeEventGenericMgr<T> Instance
        {
            get 
            {
                if (instance == null) 
                {
                    instance = new MyTimeEventGenericMgr<T>();
                }
                return instance;
            }
        }
        
		
        public ComMyTimeEventProcess ComProcess
        {
            get
            {
                return comProcess;
            }            
        }
        
		public bool Initialize(GameObject obj, float tapTime, bool isRealTime)
		{
			isCallInitialize = true;
			
			// AddComponent adds a new component on every call. Calling Initialize twice therefore
			// leaves two components on obj and keeps only the reference to the newer one.
			comProcess = obj.AddComponent<ComMyTimeEventProcess>();
			if( comProcess == null )
			{
                Debug.Log("ERROR:failed add component process : MyTimeEventMgr");
				return false;
			}
			
			comProcess.Initailize(tapTime, isRealTime, false);
            return true;
		}
        
		public void AddEvent(MyTimeEventInfo timeInfo)
		{
            comProcess.AddEvent(timeInfo);
		}
       
        public int GetCount()
        {
            return comProcess.EventList.Count;
        }
        
        public List<MyTimeEvent> GetEventList()
        {
            return comProcess.EventList;
        }

		public void DeleteEvent(int id)
		{
			comProcess.DeleteEvent(id);
		}
        
		public void ClearEvent()
		{
			comProcess.ClearEvent();	
		}

        public void Start()
        {
            comProcess.Start();
        }
        
        public void Pause()
        {
            comProcess.Pause();
        }
        
        public void Resume()
        {
            comProcess.Resume();
        }
    }

    public class MyTimeEventMgr
    {
		private ComMyTimeEventProcess comProcess;
        private bool isCallInitialize;
        
        public MyTimeEventMgr()
        {
        }

		
        public ComMyTimeEventProcess ComProcess
        {
            get
            {
                return comProcess;
            }            
        }
        
		public bool Initialize(GameObject obj, float tapTime, bool isRealTime)
		{
			isCallInitialize = true;
			
			// Same behaviour as the generic manager, but each MyTimeEventMgr object owns its own
			// component.
			comProcess = obj.AddComponent<ComMyTimeEventProcess>();
			if( comProcess == null )
			{
                Debug.Log("ERROR:failed add component process : MyTimeEventMgr");
				return false;
			}
			
			comProcess.Initailize(tapTime, isRealTime, false);
            return true;
		}
        
		public void AddEvent(MyTimeEventInfo timeInfo)
		{
            comProcess.AddEvent(timeInfo);
		}
       
        public int GetCount()
        {
            return comProcess.EventList.Count;
        }
        
        public List<MyTimeEvent> GetEventList()
        {
            return comProcess.EventList;
        }

		public void DeleteEvent(int id)
		{
			comProcess.DeleteEvent(id);
		}
        
		public void ClearEvent()
		{
			comProcess.ClearEvent();	
		}

        public void Start()
        {
            comProcess.Start();
        }
        
        public void Pause()
        {
            comProcess.Pause();
        }
        
        public void Resume()
        {
            comProcess.Resume();
        }
    }
    
    
    
    public class MyTimeEvent 
    {
        delegate bool DelegateUpdateFunc(float elapsedTime);
        
        private MyTimeEventInfo info;
        private float curElapsedTime;
        private int curCount;
        private DelegateUpdateFunc updateFunc;
        
        public MyTimeEvent( MyTimeEventInfo info )
        {
            this.info = info;
            
            // A count of 0 selects an endless routine and any other count a counted one.
            // isAccuracy then selects between carrying and discarding the overshoot.
            if( info.count == 0 )
            {
                if( info.isAccuracy == true )
                {
                    this.updateFunc = this.UpdateAccuracyLoop;
                }
                else
                {
                    this.updateFunc = this.UpdateNoAccuracyLoop;   
                }
            }
            else
            {
                if( info.isAccuracy == true )
                {
                    this.updateFunc = this.UpdateAccuracy;
                }
                else
                {
                    this.updateFunc = this.UpdateNoAccuracy;   
                }
            }
            
            this.curCount = 0;
            this.curElapsedTime = 0.0f;
        }
        
        public MyTimeEventInfo Information
        {
            get
            {
                return this.info;
            }
        }
        
        /// <summary>
        /// Returns true once the event has used up its count. The endless routines always return
        /// false.
        /// </summary>
        public bool Update( float elapsedTime )
        {            
            return this.updateFunc(elapsedTime);
        }
        
        /// <summary>
        /// 반복되지만 정확한 시간이 필요 없을때 call
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        private bool UpdateNoAccuracyLoop( float elapsedTime )
        {
            curElapsedTime += elapsedTime;

            // Fires at most once per frame and passes the real accumulated time. Resetting to 0
            // drops the overshoot, so with callTapTime 1.0 and 0.6 s frames the calls come every
            // 1.2 s.
            if (curElapsedTime >= info.callTapTime)
            {
                curCount++;
                info.eventFunc(curElapsedTime, info.eventArgs);
                curElapsedTime = 0.0f;
            }
            
            return false;
        }
        
        /// <summary>
        /// 특정 갯수로 정확한 시간이 필요 없을때 call
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        private bool UpdateNoAccuracy( float elapsedTime )
        {
            curElapsedTime += elapsedTime;

            if( curElapsedTime >= info.callTapTime )
            {
                curCount++;
                info.eventFunc(curElapsedTime, info.eventArgs);
                curElapsedTime = 0.0f;

                // The count is checked only after a call, so completeFunc runs in the same frame
                // as the last eventFunc.
                if( curCount >= info.count )
                {
                    if( info.completeFunc != null )
                    {
                        info.completeFunc();
                    }
					
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 정확성은 보장되나 누적될 경우 실제 evnet 틱이 조정됨(정확한 틱은 ComLoop를 참조)(주의)
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        private bool UpdateAccuracyLoop( float elapsedTime )
        {
            curElapsedTime += elapsedTime;

            if( curElapsedTime >= info.callTapTime )
            {
                // Fires once for each whole interval in the accumulated time and passes
                // callTapTime every time. For example, an interval of 0.5 with 1.3 s accumulated
                // gives 2 calls and keeps 0.3.
                int callCount = (int)(curElapsedTime/info.callTapTime);
                
                for(int i = 0; i < callCount; i++)
                {
                    info.eventFunc(info.callTapTime, info.eventArgs);
                }

                curElapsedTime = curElapsedTime - (info.callTapTime*callCount);
            }
            
            return false;
        }
        
        
        /// <summary>
        /// 정확성이 보장되나 누적될 경우 실제 event 틱이 조정됨
        /// </summary>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        private bool UpdateAccuracy( float elapsedTime )
        {
            curElapsedTime += elapsedTime;

            if( curElapsedTime >= info.callTapTime )
            {
                int callCount = (int)(curElapsedTime/info.callTapTime);
                // Never fires beyond the count. With count 3, curCount 2 and 2 intervals due, only
                // 1 call runs.
                callCount = Mathf.Min(callCount, info.count - curCount);
                
                for(int i = 0; i < callCount; i++)
                {
                    info.eventFunc(info.callTapTime, info.eventArgs);
                }

                curCount+=callCount;
                // Only the intervals that actually fired are subtracted, so after clamping the
                // leftover can exceed callTapTime. It no longer matters once the count is reached.
                curElapsedTime = curElapsedTime - (info.callTapTime*callCount);


                if( curCount >= info.count )
                {
                    if( info.completeFunc != null )
                    {
                        info.completeFunc();
                    }
					
                    return true;
                }
            }

            return false;
        }

    }
}
