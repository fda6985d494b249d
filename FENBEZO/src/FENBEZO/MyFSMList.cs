/*
 * Builds one template MyFSM per loaded definition and keeps them by machine ID, so each object
 * gets its own machine by cloning a template instead of sharing it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO
{
	public class MyFSMList
	{
        private Dictionary<int, MyFSM> myFSMList = new Dictionary<int, MyFSM>();		// FSM 리스트

        public MyFSMList()
		{
		}

		/// <summary>
		/// Stops at the first machine whose SetValue fails or whose ID is already present;
		/// templates added before that remain.
		/// </summary>
		public bool Initialize(MyFSMDataManager dataMgr)
		{
            foreach (MyFSMData fsmData in dataMgr.MyFSMDataList.Values)
			{
				MyFSM newFSM = new MyFSM();
                if (newFSM.SetValue(fsmData) == false)
                {
                    return false;
                }

                if (Add(newFSM) == false)
                {
                    return false;
				}
			}
            return true;
		}

        private bool Add(MyFSM fsm)
        {
            if (myFSMList.ContainsKey(fsm.ID) == true)
            {
                return false;
            }
            myFSMList[fsm.ID] = fsm;

            return true;
        }

        public MyFSM Find(int fsmID)
        {
            if (myFSMList.ContainsKey(fsmID) == true)
            {
                return myFSMList[fsmID];
            }

            return null;
        }

        /// <summary>
        /// The target must already be an instance because it is filled in place; false when the ID
        /// is unknown or the template's Clone fails.
        /// </summary>
        public bool Clone(int fsmID, ref MyFSM myFsm)
        {
            if (myFSMList.ContainsKey(fsmID) == true)
            {
                if (myFSMList[fsmID].Clone(myFsm) == true)
                {
                    return true;
                }
            }

            return false;
		}
	}

}
