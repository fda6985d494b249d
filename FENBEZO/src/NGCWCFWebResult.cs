/*
 * Deserializes a JSON web-service reply into T with JsonFx; GetData returns true for a non-null
 * result.
 */
using JsonFx.Json;

// WCF Common Web service API form에 대한 결과값 형태
public class NGCWCFWebResult<T>
{
    public NGCWCFWebResult()
    {

    }

    static public bool GetData(string result, ref T outT)
    {
        outT = JsonReader.Deserialize<T>(result);
        if (null != outT)
        {
            return true;
        }
     
        return false;
    }
}
