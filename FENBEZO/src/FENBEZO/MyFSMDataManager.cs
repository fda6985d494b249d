/*
 * Loads FSM definitions from a prefab's ComMyFSMData component into lookup tables keyed by ID. It
 * also keeps a transition table of which state types may follow which. States are registered
 * before machines because each machine's state entries are resolved against the state table and
 * linked to the shared state data. The transition table is filled separately through
 * AddCheckStateData and queried by binary search.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO
{
	public class MyFSMDataManager
	{
		private bool isCallInitialize;
		private Dictionary<int, MyFSMData> myFSMDataList = new Dictionary<int, MyFSMData>();		// FSM 리스트
		private Dictionary<int, MyFSMDataState> myStateDataList = new Dictionary<int, MyFSMDataState>();	// 상태 리스트

        /// <summary>
        /// Maps a current state type to the sorted list of types it may change to.
        /// </summary>
        private Dictionary<int, List<int>> myCheckStateDataList = new Dictionary<int, List<int>>();

        public MyFSMDataManager()
		{
		}

        public Dictionary<int, MyFSMData> MyFSMDataList
        {
            get
            {
                return myFSMDataList;
            }
        }

        public Dictionary<int, MyFSMDataState> MyStateDataList
        {
            get
            {
                return myStateDataList;
            }
        }
        
		/// <summary>
		/// Fails when the component is missing, a state or FSM ID repeats, or a machine names an
		/// unknown state; entries registered before the failure stay in the tables.
		/// </summary>
		public bool Initialize(GameObject prefab)
        {
            ComMyFSMData component = prefab.GetComponent<ComMyFSMData>();
            if(component == null)
            {
                return false;
            }
            if (AddStateData(component.fsmStateList) == false)
            {
                return false;
            }
            if (AddFSMData(component.fsmDataList) == false)
            {
                return false;
            }

			isCallInitialize = true;
            return true;
        }

		public MyFSMData Find(int fsmID)
		{
            if (myFSMDataList.ContainsKey(fsmID) == true)
			{
                return myFSMDataList[fsmID];
			}
			return null;
		}

        private bool AddFSMData(List<MyFSMData> myFSMDataList)
        {
            foreach (MyFSMData newFSMData in myFSMDataList)
            {
                if (AddFSMData(newFSMData) == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Links each state info to the shared state data by setting stateInfo.State on the
        /// passed-in data. An unknown state ID returns false partway, leaving earlier infos already
        /// linked and the machine unregistered.
        /// </summary>
        private bool AddFSMData(MyFSMData fsmData)
        {
            if (myFSMDataList.ContainsKey(fsmData.id) == true)
            {
                return false;
            }

            foreach (MyFSMDataStateInfo stateInfo in fsmData.stateList)
            {
                if (myStateDataList.ContainsKey(stateInfo.id) == false)
                {
                    return false;
                }
                stateInfo.State = myStateDataList[stateInfo.id];
            }
            myFSMDataList.Add(fsmData.id, fsmData);

            return true;
        }

        private bool AddStateData(List<MyFSMDataState> myStateDataList)
        {
            foreach (MyFSMDataState newStateData in myStateDataList)
            {
                if (AddStateData(newStateData) == false)
                {
                    return false;
                }
            }

            return true;
        }

        private bool AddStateData(MyFSMDataState stateData)
        {
            if (myStateDataList.ContainsKey(stateData.id) == true)
            {
                return false;
            }
            myStateDataList.Add(stateData.id, stateData);

            return true;
        }
        
        // 변경
        public bool AddCheckStateData(int typeID, List<int> checkStateList)
        {
            // The first list registered for a type wins. The list is stored by reference and
            // sorted in place, so the caller's list is reordered, and later changes to it affect
            // lookups and must keep it sorted for BinarySearch.
            if(myCheckStateDataList.ContainsKey(typeID) == false)
            {
                myCheckStateDataList.Add(typeID, checkStateList);
                checkStateList.Sort();
                return true;
            }

            return false;
        }

        // 특정 상태에서 다른상태로 전이 가능한지를 체크
        public bool CheckChangeState(int curTypeID, int changeTypeID)
        {
            // Example with entry 1 → [2, 5, 7]: asking (1, 5) finds index 1, so true; asking (1,
            // 3) gets a negative index, so false; a type with no entry gives false.
            if(myCheckStateDataList.ContainsKey(curTypeID) == true)
            {
                List<int> canChangeStateList = myCheckStateDataList[curTypeID];
                if(canChangeStateList.BinarySearch(changeTypeID) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        // 특정 상태에서 전이 가능한 상태 목록을 반환
        public List<int> FindCanChangeState(int typeID)
        {
            // Returns the stored list itself rather than a copy, or null when the type has no
            // entry, which MyFSMState.Initialize treats as failure.
            if (myCheckStateDataList.ContainsKey(typeID) == true)
            {
                return myCheckStateDataList[typeID];
            }

            return null;
        }
	}

}
