/*
 * Result containers: NPResult carries an error code and a parsed JSON root, NPCloseResult adds a
 * screen name, and NPCSInfo is a string dictionary with an extra string array.
 */
using System.Collections.Generic;
using SimpleJSON;

namespace WELVIVIK
{
    public class NPResult
    {
        public NPRequestTypeTag requestTag; //거의 사용하지 않음

        public int errorCode; //에러 코드갑

        public JSONNode resultJson; //JSON Root 노드
    }

    public class NPCSInfo : Dictionary<string, string>
    {
        public string[] questionInfos; //실제 설문 내용
    }

    public class NPCloseResult : NPResult
    {
        //COMMEND 타입에서 사용하는 스크린이름의 요청시의 값이 리턴됨.
        //스크린을 닫을때 결과가 필요할시 다른 값을 셋팅하여 사용할 수 있다.
        public string screenName;
    }
}
