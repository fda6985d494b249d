/*
 * Singleton that checks text against the banned Unicode ranges in the data manager's
 * DBUnicodeBanCharacterList.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZENREROLanMgr
{
    private static volatile ZENREROLanMgr instance;

    /////////////////////////////////////////////////////
    private ZENREROLanMgr() { }

    public static ZENREROLanMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ZENREROLanMgr();
            }
            return instance;
        }
    }

    /// <summary>
    /// 입력된 문자열에 유니코드 문자 사용 여부
    /// </summary>
    /// <param name="value"></param>
    /// <returns>리턴 값 : 금지어가 있는 경우는 null이 아닌 입력된 문자서, 금지어가 없는 경우는 null</returns>
    public string IsInRangeBanUnicode(string value)
    {
        List<DBUnicodeBanCharacters> list = NGCDataMgr.Instance.DBUnicodeBanCharacterList;

        // Round-trips the text through UTF-16 bytes, then checks it one UTF-16 code unit at a
        // time.
        string byteValue = System.Text.Encoding.Unicode.GetString(System.Text.Encoding.Unicode.GetBytes(value));
        char[] charList = byteValue.ToCharArray();

        foreach (char ch in charList)
        {
            ushort _char = ch;

            foreach (DBUnicodeBanCharacters item in list)
            {
                // Ranges are inclusive. For example, with Min 100 and Max 200, a char with code
                // 150 or 200 is caught.
                if (item.Min <= _char && _char <= item.Max)
                {
                    // Returns the first banned char as a string. null means none was found, which
                    // is also the result for an empty list.
                    return string.Format("{0}", ch);
                }
            }
        }

        return null;
    }
}
