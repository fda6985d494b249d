/*
 * Entry point that loads FSM data from a prefab, builds the template machines, and gives each
 * ComMyFSM component its own initialized copy of the template named by its fsmID. It also exposes
 * the data manager's transition table, which MyFSM.ChangeState and MyFSMState.Initialize reach
 * through FsmMgr.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO
{
	public class MyFSMManager
	{
		private bool					isCallInitialize;
        private MyFSMDataManager        fsmDataMgr = new MyFSMDataManager();
        private MyFSMList               fsmList = new MyFSMList();
        
        public MyFSMManager()
        {
        }

        // 초기화
        public bool Initialize(GameObject prefab)
        {
            // Data has to load first, since the template list is built from
            // fsmDataMgr.MyFSMDataList.
            if (fsmDataMgr.Initialize(prefab) == false)
            {
                return false;
            }

            if (fsmList.Initialize(fsmDataMgr) == false)
            {
                return false;
            }

            isCallInitialize = true;
            
            return true;
        }
        public bool Initialize(string xmlPath)
        {
            return false;
        }

        /// <summary>
        /// Returns null if fsmID has no template or if cloning or initializing fails; a returned
        /// machine stays paused until Start.
        /// </summary>
        public MyFSM ApplyFSM(ComMyFSM comMyFSM)
        {
            // FSM을 검색
            MyFSM fsmTemplete = fsmList.Find(comMyFSM.fsmID);
            if (fsmTemplete == null)
            {
                return null;
            }

            MyFSM newFSM = new MyFSM();
            if (fsmTemplete.Clone(newFSM) == false)
            {
                return null;
            }

            if (newFSM.Initialize(comMyFSM, this) == false)
            {
                return null;
            }

            return newFSM;
        }

        private bool MakeState(int stateID)
        {
            return true;
        }

        // 변경
        public bool AddCheckStateData(int typeID, List<int> checkStateList)
        {
            // Each state copies its allowed list while ApplyFSM initializes it, so entries for its
            // type should exist before then; ChangeState, by contrast, queries the table at call
            // time.
            return fsmDataMgr.AddCheckStateData(typeID, checkStateList);
        }

        // 특정 상태에서 다른상태로 전이 가능한지를 체크
        public bool CheckChangeState(int curTypeID, int changeTypeID)
        {
            return fsmDataMgr.CheckChangeState(curTypeID, changeTypeID);
        }

        // 특정 상태에서 전이 가능한 상태 목록을 반환
        public List<int> FindCanChangeState(int typeID)
        {
            return fsmDataMgr.FindCanChangeState(typeID);
        }
        
    }

}
