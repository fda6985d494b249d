/*
 * Gives an object of type T a current state whose behaviour is a callback looked up by number in a
 * registry shared by every MyStateObject of the same T. States are registered once with
 * MyStateObjectFunctionList<T>.Add, bound with Init, chosen with SetState and run each time
 * UpdateState is called.
 */
using System.Collections.Generic;

namespace MW
{
    public class MyStateObject<T>
    {
        public delegate void StateFunc(T obj, float elaspedTime);

        private StateFunc curStateFunc;
        private T obj;
        private int curStateID = -1;

        public int CurStateID
        {
            get
            {
                return curStateID;
            }
        }
        public void Init(T obj)
        {
            this.obj = obj;
        }

        public void Clear()
        {
            curStateID = -1;
            curStateFunc = null;
        }

        public void SetState(int stateID)
        {
            curStateID = stateID;
            // An ID with no registered callback leaves curStateFunc null, so UpdateState does
            // nothing while CurStateID still reports the ID.
            curStateFunc = MyStateObjectFunctionList<T>.Find(stateID);

            if (null == curStateFunc)
            {
                //ERROR
            }
        }

        public void UpdateState(float elaspedTime)
        {
            if (curStateFunc != null)
            {
                curStateFunc(obj, elaspedTime);
            }
        }
    }

    public class MyStateObjectFunctionList<T>
    {
        /// <summary>
        /// Static per closed generic type, so each T gets its own table.
        /// </summary>
        private static Dictionary<int, MyStateObject<T>.StateFunc> stateList = new Dictionary<int, MyStateObject<T>.StateFunc>();

        public static void Add(int stateUID, MyStateObject<T>.StateFunc stateFunc)
        {
            // Dictionary.Add throws ArgumentException when the ID is already registered.
            stateList.Add(stateUID, stateFunc);
        }

        public static MyStateObject<T>.StateFunc Find(int stateUID)
        {
            if (stateList.ContainsKey(stateUID))
                return stateList[stateUID];
            return null;
        }
    }
}
