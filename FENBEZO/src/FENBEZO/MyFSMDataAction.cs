using System;
using System.Collections.Generic;

namespace FENBEZO
{
    /// <summary>
    /// 에디터에서 설정하는 액션 데이터. name 은 만들 MyFSMAction 클래스 이름,
    /// type 이 SEQUENCE 이면 actionList 가 시퀀스의 액션들이다.
    /// </summary>
    [Serializable]
    public class MyFSMDataAction
    {
        public string name;
        public MY_FSM_ACTION_TYPE type;
        public List<MyFSMDataAction> actionList = new List<MyFSMDataAction>();
    }
}
