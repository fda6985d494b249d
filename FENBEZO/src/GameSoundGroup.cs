/*
 * One playing instance of a sound ID. Make stamps the start time and builds a GameSound for each
 * data row, loading its clip and binding an audio source chosen by play type. It then chains the
 * start times of linked rows. GameSoundGroupMgr owns the groups: it calls Update while Complete is
 * false, and it reads startTime and the First accessors to apply overlap rules.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameSoundGroup
{
	// 시작 시간
	private float m_StartTime;
	public float startTime {
		get { return m_StartTime; }
	}
	
	// 게임 사운드 리스트
    private List<GameSound> m_GameSoundList = new List<GameSound>();

    public GameSoundGroup()
    {

    }

    public bool Make(int p_iSoundID, GameSoundSourceMgr p_gameSoundSourceMgr)
    {
        bool ret = true;

        m_StartTime = Time.time;

        List<DBSoundData> soundDataList = GameSoundDataMgr.Instance.GetGameSoundDataList(p_iSoundID);
        // The list is not checked for null here, because GameSoundGroupMgr.Make rejects a missing
        // or empty list before creating a group.
        if (soundDataList.Count > 0) {
            for (int i = 0; i < soundDataList.Count; i++) {
                AudioClip clip = GetSoundClip(soundDataList[i].m_ResourceName);
                // A missing clip ends the loop. Rows already built stay in this group, but the
                // manager drops the whole group when it gets false.
                if (clip == null) {
                    ret = false;
                    break;
                }

                DBSoundTypeData gameSoundTypeData = GameSoundDataMgr.Instance.GetGameSoundTypeData(soundDataList[i].m_SoundType);
                GameSoundSource gameSoundSource = null;
                // PLAY and BGM rows each take a free source and mark it employed. Other play types
                // share the source at index 0, which is null when the pool is empty.
                if (gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY ||
                    gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM)
                    gameSoundSource = p_gameSoundSourceMgr.GetIDleGameSoundSource();
                else
                    gameSoundSource = p_gameSoundSourceMgr.GetGameSoundSource(0);

                GameSound gameSound = new GameSound();
                gameSound.gameSoundTypeData = gameSoundTypeData;
                gameSound.gameSoundData = soundDataList[i];
                // The clip is stored on the shared data row itself, so every group for this ID
                // works with the same row object.
                gameSound.gameSoundData.clip = clip;
                gameSound.gameSoundSoruce = gameSoundSource;
                gameSound.Startup();

                m_GameSoundList.Add(gameSound);
            }
            if (ret)
                BeginTimeSetting();
        }

        return ret;
    }

    // 링크된 사운드의 시작시간 설정
	private void BeginTimeSetting() {		
		int count = 0;
		foreach (GameSound gameSound in m_GameSoundList) {
			// Only linked rows after the first get a computed start, taken from the row just
			// before them. Example: a previous row starting at 1s with a 2s clip and no loop puts
			// this row at 3s. With LOOP, 2 loops and a 0.5s gap, it starts at 1 + (2 + 0.5) * 2 =
			// 6s. Other loop types leave the start unchanged.
			if (gameSound.gameSoundData.m_LinkType == DefineGameSound.LinkType.LINK && count > 0) {
				GameSound beforeGameSound = m_GameSoundList[count - 1];
				
				if (beforeGameSound.gameSoundData.m_LoopType == DefineGameSound.LoopType.NONE) {					
					gameSound.gameSoundData.m_BeginTime = beforeGameSound.gameSoundData.m_BeginTime + beforeGameSound.clip.length;
				}
				else if (beforeGameSound.gameSoundData.m_LoopType == DefineGameSound.LoopType.LOOP) {
					gameSound.gameSoundData.m_BeginTime = beforeGameSound.gameSoundData.m_BeginTime + 
						(beforeGameSound.clip.length + beforeGameSound.gameSoundData.m_LoopGapTime) * beforeGameSound.gameSoundData.m_LoopCount;
				}
			}
			count++;
		}
	}
	
    public void Update()
    {
        foreach (GameSound gameSound in m_GameSoundList)
        {
            // These six steps run in this order on every frame for each sound that is not
            // finished.
            if (false == gameSound.isComplete) {
                gameSound.Play();
                gameSound.Stop();
                gameSound.FadeIn();
                gameSound.FadeOut();
                gameSound.Changing();
                gameSound.Complete();
            }
        }
    }

    /// <summary>
    /// An empty group counts as complete, so the manager removes it on its next Update.
    /// </summary>
    public bool Complete()
    {
        bool complete = true;
        foreach (GameSound gameSound in m_GameSoundList) {
            if (false == gameSound.isComplete) {
                complete = false;
                break;
            }
        }

        return complete;
    }

    /// <summary>
    /// The manager calls this when a newer sound replaces this one, and sounds that have already
    /// finished are skipped.
    /// </summary>
    public void Change()
    {
        foreach (GameSound gameSound in m_GameSoundList) {
            if (false == gameSound.isComplete) {
                gameSound.Change();
            }
        }
    }
    
    // 첫번째만 참조하고 싶을 때 사용
    public DBSoundTypeData FirstGameSoundTypeData () {
        DBSoundTypeData dbSoundTypeData = null;
        if (m_GameSoundList.Count > 0)
            dbSoundTypeData = m_GameSoundList[0].gameSoundTypeData;
        return dbSoundTypeData;
    }
    
    public DBSoundData FirstGameSoundData () {
        DBSoundData dbSoundData = null;
        if (m_GameSoundList.Count > 0)
            dbSoundData = m_GameSoundList[0].gameSoundData;
        return dbSoundData;
    }
    
    private AudioClip GetSoundClip (string resourceName) {
        AudioClip clip = null;
        clip = NGCResMgr.Instance.GetAudioFromCurrentSet(resourceName);

        return clip;
    }
    
    public void Clear() {
        m_GameSoundList.Clear();
    }
}
