using System;
using System.Collections.Generic;

namespace FENBEZO
{
    /// <summary>
    /// 에디터에서 설정하는 상태 데이터 (ComMyFSMData.fsmStateList). MyFSMState.SetValue 가 읽는다.
    /// </summary>
    [Serializable]
    public class MyFSMDataState
    {
        public int id;
        public string name;
        public int typeID;                                                      // 상태 타입
        public List<MyFSMDataAction> actionList = new List<MyFSMDataAction>();  // 액션 목록 (name = 액션 클래스 이름)
    }
}
