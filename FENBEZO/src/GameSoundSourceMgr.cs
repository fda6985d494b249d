/*
 * A pool of GameSoundSource wrappers, each backed by an AudioSource added to one GameObject.
 * GameSoundGroup takes sources from it either as idle or by index. The pool size is capped at
 * MAX_MAKE_COUNT in total across calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSoundSourceMgr
{	
	/// <summary>
	/// This is a cap on the total pool size. With a value of 1, PLAY and BGM sounds pass
	/// GameSoundGroupMgr's idle check only when they have a single row.
	/// </summary>
	public const int MAX_MAKE_COUNT = 1;
	
	private GameObject gameObject;
	
    private List<GameSoundSource> m_GameSoundSourceList = new List<GameSoundSource>();
	
    public GameSoundSourceMgr()
    {
        
    }

    public void CreateGameSoundSource(int p_iMakeCount, GameObject p_gameObject)
    {
		// The stored GameObject is replaced on every call, even when no sources end up being
		// added.
		gameObject = p_gameObject;

        int iListCount = m_GameSoundSourceList.Count;
        if (iListCount < MAX_MAKE_COUNT)
        {
            int iMakeCount = p_iMakeCount;
            // Example: with the cap at 1, an empty list and a request for 3, the count is trimmed
            // to 1, and a second call then adds nothing.
            if (iMakeCount + iListCount > MAX_MAKE_COUNT)
                iMakeCount = MAX_MAKE_COUNT - iListCount;

            for (int i = 0; i < iMakeCount; i++)
            {
                GameSoundSource gameSoundSource = new GameSoundSource();
                gameSoundSource.audio = gameObject.AddComponent("AudioSource") as AudioSource;
                gameSoundSource.employ = false;

                m_GameSoundSourceList.Add(gameSoundSource);
            }
        }
    }
	
	public int GetIDleCount ()
	{		
		int ret = 0;
		foreach (GameSoundSource gameSoundSource in m_GameSoundSourceList) {
			if (false == gameSoundSource.employ) {
				ret++;
			}
		}
		return ret;
	}
	
	public GameSoundSource GetIDleGameSoundSource()
	{
		foreach (GameSoundSource gameSoundSource in m_GameSoundSourceList) {
			if (false == gameSoundSource.employ) {
				// Handing a source out marks it employed, which lowers GetIDleCount by one.
				gameSoundSource.employ = true;
				return gameSoundSource;
			}
		}
		
		return null;
	}
	
	public GameSoundSource GetGameSoundSource(int p_iIndex)
	{
		int iListCount = m_GameSoundSourceList.Count;
		// An index past the end returns null instead of throwing.
		if (p_iIndex >= iListCount)
			return null;
		
		return m_GameSoundSourceList[p_iIndex];
	}
	
	public void Clear() {
		m_GameSoundSourceList.Clear();		
	}
    
    public void TurnOn(bool isOn) {
        foreach (GameSoundSource gameSoundSource in m_GameSoundSourceList) {
            // Enables or disables every pooled AudioSource component and leaves the employ flags
            // unchanged.
            gameSoundSource.audio.enabled = isOn;
        }
    }
}
