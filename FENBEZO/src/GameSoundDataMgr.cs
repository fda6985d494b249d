/*
 * A lazily created singleton that indexes the sound tables from the two data components. Type rows
 * are indexed by sound type, and sound rows by sound ID, where one ID maps to a list of layered
 * rows. Initialize must run before lookups, and GameSoundGroupMgr.Make refuses to play anything
 * until IsInit is true. Lookups return null for unknown keys instead of throwing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class GameSoundDataMgr
{
    private static volatile GameSoundDataMgr instance;
	
	bool m_IsInit = false;
	private Dictionary<int, DBSoundTypeData> m_dicGameSoundTypeDataList = new Dictionary<int, DBSoundTypeData>();
	private Dictionary<int, List<DBSoundData>> m_dicGameSoundDataList = new Dictionary<int, List<DBSoundData>>();
	
	public static GameSoundDataMgr Instance {
		get {
  		  	if (instance == null) {
   				instance = new GameSoundDataMgr();
   			}
   			return instance;
  		}
	}
 
	private GameSoundDataMgr(){}
    
    public bool IsInit {
        get {
            return m_IsInit;
        }
    }
 
	public void Initialize(ComDBSoundTypeData comDBSoundTypeData, ComDBSoundData comDBSoundData)
	{
		foreach(DBSoundTypeData dbSoundTypeData in comDBSoundTypeData.dataInfoList)
		{
			int soundType = dbSoundTypeData.m_SoundType;
			
			// Only the first row for each type is kept, and later rows with the same type are
			// skipped.
			if(false == m_dicGameSoundTypeDataList.ContainsKey(soundType)) 
			{
				m_dicGameSoundTypeDataList.Add(soundType, dbSoundTypeData);
			}
		}

		foreach(DBSoundData dbSoundData in comDBSoundData.dataInfoList)
		{
			int soundID = dbSoundData.m_SoundID;
			
			// Rows sharing an ID are appended in table order, and GameSoundGroup relies on that
			// order when it chains the start times of linked rows.
			if(m_dicGameSoundDataList.ContainsKey(soundID)) 
			{
				List<DBSoundData> gameSoundDataList = m_dicGameSoundDataList[soundID];
				gameSoundDataList.Add(dbSoundData);
			}
			else 
			{
				List<DBSoundData> gameSoundDataList = new List<DBSoundData>();
				gameSoundDataList.Add(dbSoundData);
				
				m_dicGameSoundDataList.Add(soundID, gameSoundDataList);
			}
		}		
		
		m_IsInit = true;	
	}
	
	public DBSoundTypeData GetGameSoundTypeData(int p_iSoundType)
	{
		DBSoundTypeData dbSoundTypeData = null;
		
		if(m_dicGameSoundTypeDataList.ContainsKey(p_iSoundType))
		{
			dbSoundTypeData = m_dicGameSoundTypeDataList[p_iSoundType];		
		}
		
		return dbSoundTypeData;		
	}
	
	public List<DBSoundData> GetGameSoundDataList(int p_iSoundID) 
	{
		List<DBSoundData> dataList = null;
		
		if (m_dicGameSoundDataList.ContainsKey(p_iSoundID))
		{
			dataList = m_dicGameSoundDataList[p_iSoundID];
		}

		return dataList;
	}
    
    /// <summary>
    /// After Clear, Make fails until Initialize runs again. Calling Initialize twice without Clear
    /// would append the rows to the existing lists a second time.
    /// </summary>
    public void Clear() {
    	m_IsInit = false;
        m_dicGameSoundTypeDataList.Clear();
        m_dicGameSoundDataList.Clear();
    }
}
