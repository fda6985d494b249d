/*
 * Serializable data for FSMs edited in Unity, and a base component that links an FSM to its
 * GameObject.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using UnityEngine;

namespace FENBEZO
{
    public abstract class ComMyFSMCommunicate : MonoBehaviour
    {
        protected MyFSM fsm;
        protected GameObject agent;

        public bool Initialize(MyFSM fsm, GameObject agent)
        {
            this.fsm = fsm;
            this.agent = agent;

            // fsm and agent are assigned before OnInitialize runs, so subclasses can use them
            // there; its result becomes Initialize's result.
            return OnInitialize();
        }

        protected abstract bool OnInitialize();
    }


    [Serializable]
    public class MyFSMDataStateInfo
    {
        public int id = 0;
        /// <summary>
        /// Private and not marked SerializeField, so Unity keeps only id when saving; State must be
        /// set again at run time.
        /// </summary>
        MyFSMDataState state;

        public MyFSMDataState State
        {
            get
            {
                return state;
            }
            set
            {
                state = value;
            }
        }
    }

    [Serializable]
    public class MyFSMData
    {
        public int id;
        public string name;
        public MyFSMDataStateInfo startStateInfo;
        public List<MyFSMDataStateInfo> stateList = new List<MyFSMDataStateInfo>();
    }
}
