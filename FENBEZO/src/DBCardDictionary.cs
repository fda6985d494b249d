/*
 * Caches the card ids a player owns in the collection book, behind a singleton that is created on
 * first access. Initialization asks the server for the list only while the loaded flag is false;
 * otherwise it runs the callback straight away. resultServerConnection sets that flag and refills
 * the cache, later openings are added one at a time, and the keys can be exported or turned into a
 * whole-number completion percentage.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DBCardDictionary
{
    #region Member Variables
    // Singleton instance.
    private static DBCardDictionary instance = null;

    // collection book complete rate
    private int completeRate = 0;

    // 컬렉션북 카드 정보 
    // Key   : ID_CARD
    // Value : 소유여부 
    private Dictionary<int, bool> m_CardDic = new Dictionary<int, bool>();

    // 데이터를 서버에서 받았는지 true:받음
    private bool m_DBCardSetting = false;
    #endregion

    private DBCardDictionary() {}

    #region Properties
    // Singleton instance property.
    public static DBCardDictionary Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new DBCardDictionary();
            }
            return instance;
        }
    }

    public void destroy()
    {
        release();
        instance = null;
    }

    // collection book complete rate
    public int CompleteRate
    {
        get{return completeRate;}
    }
    public Dictionary<int, bool> OpenCardDB
    {
       get{return m_CardDic;}
    }
    public bool DBCardSetting
    {
       set{m_DBCardSetting = value;}
       get{return m_DBCardSetting;}
    }
    #endregion

    #region Operation
    public void Initialization( DelegateBaseFunc cbFunc)
    {
        // release sets the dictionary to null, so it is rebuilt here before use.
        if( null == m_CardDic )	m_CardDic = new Dictionary<int, bool>();

        // Stale ids are cleared before the request, and once the data is loaded the server is
        // skipped.
        if( false == m_DBCardSetting )
        {
            m_CardDic.Clear();
            requestDataToServer( cbFunc );
        }
        else
        {
            cbFunc();
        }
    }

    public void reset()
    {
        DBCardSetting = false;
    }

    public void release()
    {
        // Emptying the cache and resetting the flag makes the next Initialization reload from the
        // server.
        if( null != m_CardDic ) m_CardDic.Clear();
        m_CardDic = null;
        reset();
    }

    public void calCompleteRate(int totalCardCnt_)
    {
        int II_cardcount = m_CardDic.Count;
        // The float cast avoids integer division: 37 owned of 120 gives 30.83, which the int cast
        // truncates to 30.
        float F_calx = (float)(II_cardcount) / (float)(totalCardCnt_) * 100;
        completeRate = (int)(F_calx);
    }

    private void checkKeyString(ref string key_)
    {
        char[] removeStr = new char[2]
        { 
            System.Convert.ToChar(92), 
            System.Convert.ToChar(47), 
        };

        // Removes every occurrence of each character in removeStr and writes the result back
        // through ref.
        for(int j=0; j < removeStr.Length; j++)
        {
            if(key_.Contains( removeStr[j].ToString() ) )
            {
                key_ = key_.Replace(removeStr[j].ToString(), string.Empty);
            }
        }
    }
    #endregion

    #region Server
    public void requestDataToServer(DelegateBaseFunc cbFunc)
    {
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebCollectionBook(cbFunc),
                                      DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.COLLECTION_BOOK);
    }

    public void saveOpenCardKey(int unique_key_)	
    {
        // Values are always true, so only the keys count, and an id already present is ignored.
        if( m_CardDic.ContainsKey(unique_key_) ) return;

        m_CardDic.Add(unique_key_, true);
    }

    public void convertDBCardDicToArray( out int[] cardArray_ )
    {
        cardArray_ = new int[ m_CardDic.Count ];
        int i = 0;
        // The array follows the dictionary's enumeration order.
        foreach(int key_ in m_CardDic.Keys)
        {
            cardArray_[i++] = key_;
        }
    }

    public void setDBCardDic( int[] cardArray_ )
    {
        // Clearing first means a null array leaves the cache empty instead of keeping old ids.
        m_CardDic.Clear();

        if( null == cardArray_ )  return;
        foreach(int card_ in cardArray_)
            m_CardDic.Add(card_, true);
    }

    public void resultServerConnection(int[] cardArray_)
    {
        DBCardSetting = true;
        setDBCardDic(cardArray_);
    }
    #endregion
}
