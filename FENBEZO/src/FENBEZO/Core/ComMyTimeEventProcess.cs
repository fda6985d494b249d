using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO.Core
{
    /// <summary>
    /// MyTimeEventMgr 가 붙이는 컴포넌트. tapTime 마다 (게임 시간 또는 실제 시간) 흐른 시간을
    /// 등록된 MyTimeEvent 들에게 넘기고, 끝난 (Update 가 true 인) 이벤트는 목록에서 뺀다.
    /// </summary>
    public class ComMyTimeEventProcess : MonoBehaviour
    {
        private List<MyTimeEvent> eventList = new List<MyTimeEvent>();
        private float tapTime;
        private bool isRealTime;
        private bool isPlay;
        private bool isPause;
        private float curElapsedTime;
        private float lastRealTime;

        public List<MyTimeEvent> EventList
        {
            get
            {
                return eventList;
            }
        }

        public void Initailize(float tapTime, bool isRealTime, bool isPlay)
        {
            this.tapTime = tapTime;
            this.isRealTime = isRealTime;
            this.isPlay = isPlay;
            this.isPause = false;
            this.curElapsedTime = 0.0f;
            this.lastRealTime = Time.realtimeSinceStartup;
        }

        public void AddEvent(MyTimeEventInfo timeInfo)
        {
            eventList.Add(new MyTimeEvent(timeInfo));
        }

        public void DeleteEvent(int id)
        {
            eventList.RemoveAll(e => e.Information.id == id);
        }

        public void ClearEvent()
        {
            eventList.Clear();
        }

        public void Start()
        {
            if (isPlay)
            {
                return;
            }
            isPlay = true;
            curElapsedTime = 0.0f;
            lastRealTime = Time.realtimeSinceStartup;
        }

        public void Pause()
        {
            isPause = true;
        }

        public void Resume()
        {
            isPause = false;
            lastRealTime = Time.realtimeSinceStartup;
        }

        void Update()
        {
            float now = Time.realtimeSinceStartup;
            float deltaTime = isRealTime ? (now - lastRealTime) : Time.deltaTime;
            lastRealTime = now;

            if (!isPlay || isPause)
            {
                return;
            }

            curElapsedTime += deltaTime;
            if (curElapsedTime < tapTime)
            {
                return;
            }

            float elapsedTime = curElapsedTime;
            curElapsedTime = 0.0f;

            MyTimeEvent[] list = eventList.ToArray();
            for (int i = 0; i < list.Length; i++)
            {
                if (list[i].Update(elapsedTime))
                {
                    eventList.Remove(list[i]);
                }
            }
        }
    }
}
