/*
 * A singleton that decides whether a sound ID may start, creates a GameSoundGroup for it, and
 * updates and prunes all active groups each frame. Make rejects bad IDs, missing data, failed
 * overlap checks and too few idle sources, then stores the new group under its ID. OverlapCheck
 * applies the type's overlap rule. For BGM, and for PLAY sounds under CHANGE, it tells the current
 * groups to change and queues a ChangeSound. Update first retries queued changes once the previous
 * ID has no groups left, then advances groups and removes finished ones and empty IDs.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class GameSoundGroupMgr
{	
	private static volatile GameSoundGroupMgr instance;
	/// <summary>
	/// A pending replacement: the sound to start once the groups of the previous ID are gone, and
	/// the source manager to start it on.
	/// </summary>
	public class ChangeSound {
        public int m_BeforeSoundID;
		public int m_AfterSoundID;
		public GameSoundSourceMgr m_SoundSource;
	}
	
	/// <summary>
	/// Active groups for each sound ID, and Update removes an entry once its list is empty.
	/// </summary>
	private Dictionary<int, List<GameSoundGroup>> m_dicGameSoundGroupList = new Dictionary<int, List<GameSoundGroup>>();
	/// <summary>
	/// Pending changes keyed by the sound ID to start, so any one ID is queued at most once.
	/// </summary>
	private Dictionary<int, ChangeSound> m_dicChangeSoundList = new Dictionary<int, ChangeSound>();
	
	public static GameSoundGroupMgr Instance {
		get {
  		  	if (instance == null) {
   				instance = new GameSoundGroupMgr();
   			}
   			return instance;
  		}
	}
 
	private GameSoundGroupMgr(){}

	/// <summary>
	/// Returns true when the sound may start. When a change is queued, the result is also true, so
	/// Make goes on to create a group in the same call.
	/// </summary>
	bool OverlapCheck (int p_iSoundID, GameSoundSourceMgr p_gameSoundSourceMgr, bool isBGM) {
    	if (isBGM) {
            // BGM인 경우에 'BGM_SOUND_TYPE' 이 있다면 바꿔본다.
			bool change = false;            
			int beforeSoundID = -1;

			// Every ID whose first group is BGM and whose sound differs from the one requested is
			// told to change. If several match, beforeSoundID ends as the last one visited.
			foreach (KeyValuePair<int, List<GameSoundGroup>> pair in  m_dicGameSoundGroupList) {
    			if (pair.Value.Count > 0) {
					DBSoundTypeData gameSoundTypeData = pair.Value[0].FirstGameSoundTypeData();
					DBSoundData gameSoundData =  pair.Value[0].FirstGameSoundData();
					
                    if (gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM && 
                        gameSoundData.m_SoundID != p_iSoundID) {
   						foreach (GameSoundGroup gameSoundGroup in  pair.Value) {
							gameSoundGroup.Change();
						}
						
						change = true;
						beforeSoundID = gameSoundData.m_SoundID;
					}
				}
			}
			
			// When no other BGM is playing, or a change for this ID is already queued, control
			// falls through to the final true.
			if (change && false == m_dicChangeSoundList.ContainsKey(p_iSoundID)) {
				ChangeSound changeSound = new ChangeSound();
				changeSound.m_BeforeSoundID = beforeSoundID;
				changeSound.m_AfterSoundID = p_iSoundID;
				changeSound.m_SoundSource = p_gameSoundSourceMgr;
				
				m_dicChangeSoundList.Add(p_iSoundID, changeSound);			
				
  				return true;
			}
		}
		else {
            // Non-BGM rules apply only when groups for this ID already exist, and the first
            // group's type decides which rule applies.
            if (m_dicGameSoundGroupList.ContainsKey(p_iSoundID)) {
    			List<GameSoundGroup> gameSoundGroupList = m_dicGameSoundGroupList[p_iSoundID];
    			if (gameSoundGroupList.Count > 0) {
    				DBSoundTypeData gameSoundTypeData = gameSoundGroupList[0].FirstGameSoundTypeData();
    				DBSoundData gameSoundData =  gameSoundGroupList[0].FirstGameSoundData();
    
                    // 중첩일 때 설정
                    switch (gameSoundTypeData.m_OverlapType) {
                        // 누를때마다 바꾸게
                        case DefineGameSound.OverlapType.CHANGE:
                            bool change = false;                            
                            int beforeSoundID = -1;
                            // Only PLAY types change the existing groups. Other play types under
                            // CHANGE fall through to true without queuing anything.
                            if (gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY) {
                                foreach (GameSoundGroup gameSoundGroup in gameSoundGroupList) {
                                    gameSoundGroup.Change();
    							}
                                
                                change = true;
                                // Here beforeSoundID equals the requested ID, so the queued replay
                                // waits until all of this ID's own groups have finished.
                                beforeSoundID = gameSoundData.m_SoundID;
                            }
                            
                            if (change && false == m_dicChangeSoundList.ContainsKey(p_iSoundID)) {
                                ChangeSound changeSound = new ChangeSound();
                                changeSound.m_BeforeSoundID = beforeSoundID;
                                changeSound.m_AfterSoundID = p_iSoundID;
                                changeSound.m_SoundSource = p_gameSoundSourceMgr;
                                
                                m_dicChangeSoundList.Add(p_iSoundID, changeSound);
                                
                                return true;
                            }
                        break;
                        // 시간 걸리면
                        case DefineGameSound.OverlapType.CONDITION: 
                            // Refuses while any existing group started less than m_OverlapTime
                            // ago. Example: with OverlapTime 0.5 and a group started at 10.0, a
                            // request at 10.3 gives 0.3 < 0.5 and returns false, while one at 10.6
                            // passes.
                            int i = 0;
                            foreach (GameSoundGroup gameSoundGroup in gameSoundGroupList) {
                                if (Time.time - gameSoundGroup.startTime < gameSoundTypeData.m_OverlapTime)
                                    return false;
                                else
                                    i++;
                            }
                            if (i >= gameSoundGroupList.Count) {
                                return true;
                            }
                        break;
                        // 무시
                        case DefineGameSound.OverlapType.IGNORE:
                            return false;
                        // 항상
                        case DefineGameSound.OverlapType.ALWAYS:
                            return true;
                        // 개수 걸리면.
                        case DefineGameSound.OverlapType.COUNT:
                            // Example: with m_MaxCount 3 and three live groups for this ID, the
                            // request is refused.
                            if (gameSoundGroupList.Count >= gameSoundTypeData.m_MaxCount)
                                return false;
                        break;
                    }
                }
            }
		}
		
		// No existing groups for the ID, or an overlap type not handled above, allows the sound to
		// play.
		return true;
	}
	
    public bool Make(int p_iSoundID, GameSoundSourceMgr p_gameSoundSourceMgr)
    {
        // IDs of zero or below are rejected before any lookup.
        if (p_iSoundID <= 0)
            return false;
		
        if (GameSoundDataMgr.Instance.IsInit == false)
            return false;
		
		List<DBSoundData> gameSoundDataList = GameSoundDataMgr.Instance.GetGameSoundDataList(p_iSoundID);
		if (gameSoundDataList == null || gameSoundDataList.Count <= 0)
			return false;
		// Only the first row's type decides the BGM handling and how many sources are needed.
		DBSoundTypeData gameSoundTypeData = GameSoundDataMgr.Instance.GetGameSoundTypeData(gameSoundDataList[0].m_SoundType);
		
		bool isBGM = gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM;
		if (false == OverlapCheck(p_iSoundID, p_gameSoundSourceMgr, isBGM))
			return false;
		
        bool bMake = true;
        // PLAY and BGM need one idle source per row, because GameSoundGroup.Make employs a
        // separate source for each row. Other types share source 0 and skip this check. Example:
        // two rows with one idle source are refused.
        if (gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY ||
            gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM) {
            
			int idleCount = p_gameSoundSourceMgr.GetIDleCount();
			int dataCount = gameSoundDataList.Count;
			
            bMake = idleCount >= dataCount;
        }
		
        if (bMake) {
            GameSoundGroup newGameSoundGroup = new GameSoundGroup();
            // A group that fails to build is dropped and never stored.
            if (false ==  newGameSoundGroup.Make(p_iSoundID, p_gameSoundSourceMgr)) {
				return false;
			}
			
			if (m_dicGameSoundGroupList.ContainsKey(p_iSoundID)) {
				List<GameSoundGroup> gameSoundGroupList = m_dicGameSoundGroupList[p_iSoundID];
                gameSoundGroupList.Add(newGameSoundGroup);			
			}
			
			else {
				List<GameSoundGroup> gameSoundGroupList = new List<GameSoundGroup>();
				gameSoundGroupList.Add(newGameSoundGroup);
				
				m_dicGameSoundGroupList.Add(p_iSoundID, gameSoundGroupList);
			}
		}
		else {
            return false;
		}
		
		return true;
	}
	
	public void Update () {
		// ToList copies the pending changes so entries can be removed during the loop. A change
		// stays queued and is retried every frame until its Make succeeds.
		foreach(KeyValuePair<int, ChangeSound> pair in m_dicChangeSoundList.ToList()) {
			// In both branches, the new ID is started only when no group of the previous ID
			// remains.
			if(false == m_dicGameSoundGroupList.ContainsKey(pair.Value.m_BeforeSoundID)) {
				if(Make(pair.Value.m_AfterSoundID, pair.Value.m_SoundSource)) {
					m_dicChangeSoundList.Remove(pair.Key);
				}
			}
			else {
				List<GameSoundGroup> gameSoundGroupList = m_dicGameSoundGroupList[pair.Value.m_BeforeSoundID];
                
                // 전의 사운드들이 모두 사라져야 바뀝니다.
				if ((gameSoundGroupList.Count <= 0)) {
                    if (Make(pair.Value.m_AfterSoundID, pair.Value.m_SoundSource)) {
					    m_dicChangeSoundList.Remove(pair.Key);
					}
                }                                                
			}		    
        }
        
        // Both the dictionary and each list are copied so that groups and IDs can be removed while
        // iterating.
        foreach(KeyValuePair<int, List<GameSoundGroup>> pair in m_dicGameSoundGroupList.ToList()) {			
            foreach(GameSoundGroup gameSoundGroup in pair.Value.ToList()) {
                // A completed group is removed without a final Update, while one still playing is
                // advanced by one frame.
                if (gameSoundGroup.Complete() == false) {
                    gameSoundGroup.Update();
                }
                else {
		            pair.Value.Remove(gameSoundGroup);
                }
            }
            
            // Removing the empty ID here means a queued change waiting on it sees the key missing
            // on its next retry.
            if (pair.Value.Count <= 0) {
                m_dicGameSoundGroupList.Remove(pair.Key);
            }
        }
	}
    
    /// <summary>
    /// Empties every group and both tables. Pending changes also clear their source managers'
    /// lists, but the AudioSource components stay on their GameObjects.
    /// </summary>
    public void Clear() {
        foreach (List<GameSoundGroup> gameSoundGroupList in m_dicGameSoundGroupList.Values) {
            foreach(GameSoundGroup gameSoundGroup in gameSoundGroupList) {
                gameSoundGroup.Clear();
            }
            gameSoundGroupList.Clear();
        }
    	m_dicGameSoundGroupList.Clear();
    
    	foreach (ChangeSound changeSound in m_dicChangeSoundList.Values) {
    		changeSound.m_SoundSource.Clear();
    	}
    	
    	m_dicChangeSoundList.Clear();
    }
}
