/*
 * Plays lobby background music through one GameSound bound to the first sound source, and passes
 * queued UI sound names to uiSoundList once per frame. PlayLobbySound starts a clip at once, or,
 * while a track is still running, asks it to fade out and parks the new index. UpdateLobbySound
 * steps the running track each frame and starts the parked clip once the track completes. Update
 * steps the music first and then empties the UI queue.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lobby Sound Component.
/// </summary>
[AddComponentMenu("SolriRel/Sound/ComLobbySound")]
public class ComLobbySound : MonoBehaviour {

    /// <summary>
    /// Set in Awake; the last ComLobbySound to wake overwrites it.
    /// </summary>
    public static ComLobbySound root;
	private AudioListener m_Listner;											// 사운드 듣는 부분

	private GameSound m_GameSound;												// 게임 사운드

	public UISoundList uiSoundList;

	private GameSoundSourceMgr m_GameSoundSourceMgr = new GameSoundSourceMgr();	// 로비 사운드 소스 매니져

	public DBSoundTypeData m_SoundTypeData = new DBSoundTypeData();				// 로비 사운드 타입정보
	public DBSoundData m_SoundData = new DBSoundData();							// 로비 사운드 정보
	public List<AudioClip> m_SoundClipList = new List<AudioClip>();				// 사운드 클립 리스트

	public Dictionary<string, string> m_dicUI_SoundList = new Dictionary<string, string>();				// UI 사운드 리스트

	public int m_MakeCount = 1;													// 로비 사운드 생성 갯수

	/// <summary>
	/// Index parked while the current track fades out; -1 means nothing is waiting.
	/// </summary>
	int m_StandbyIndex = -1;													// 대기 사운드 인덱스
	
	[SerializeField] public bool m_isPlay = true;									// 이 스크립트가 담겨진 오브젝트의 사운드 플레이 유무
	
	/// <summary>
	/// Last requested index, so asking again for the same track is ignored; StopLobbySound resets
	/// it to -1 so that track can be started again.
	/// </summary>
	public int m_backupIndex = -1;
	
	public bool isPlay
	{
		get { return m_isPlay; }
		set { m_isPlay = value; }
	}
	
	// Initalize
	void Awake()
	{
        root = this;

		if(m_Listner == null)
		{	
			m_Listner = gameObject.AddComponent("AudioListener") as AudioListener;
		}
		
		m_GameSoundSourceMgr.CreateGameSoundSource(m_MakeCount, this.gameObject);
		
		m_backupIndex = -1;
	}

	// Update
	void Update () 
	{
		UpdateLobbySound();						// 로비 사운드 재생

		foreach (var soundelement in m_dicUI_SoundList)
		{
			uiSoundList.Play(soundelement.Value);
		}

		m_dicUI_SoundList.Clear();
	}
	
	// 로비 사운드 재생
	public void PlayLobbySound(int soundIndex)
	{
		if(m_SoundClipList.Count <= soundIndex)	{ return; }
		if(m_SoundClipList[soundIndex] == null)	{ return; }
		
		if(soundIndex == m_backupIndex){ return; }
		
		m_backupIndex = soundIndex;

        if( m_GameSound != null )
        {
            if( !m_GameSound.isComplete )
            {
                // Change only starts a fade-out the first time, so a request made during a fade
                // just overwrites the parked index and the latest request wins.
                m_GameSound.Change();
                m_StandbyIndex = soundIndex;
            }
            else
            {
                // The clip is written into m_SoundData, which this GameSound shares, and Startup
                // copies it from there into the clip it plays.
                m_GameSound.gameSoundData.clip = m_SoundClipList[soundIndex];
                m_GameSound.Startup();
            }
        }
        else
        {
            m_GameSound = new GameSound();
            m_GameSound.gameSoundTypeData = m_SoundTypeData;
            m_GameSound.gameSoundData = m_SoundData;
            m_GameSound.gameSoundData.clip = m_SoundClipList[soundIndex];
            m_GameSound.gameSoundSoruce = m_GameSoundSourceMgr.GetGameSoundSource(0);
            m_GameSound.Startup();
        }
		
	}
	
	// 로비 사운드 정지
	public void StopLobbySound()
	{
		if(m_GameSound != null)
		{
			m_GameSound.Change();
		}
		
		m_backupIndex = -1;
	}
	
	// 로비 UI 사운드 재생
	public void Play_UI_Sound(string strSoundName)
	{
		// Keying by name means a sound asked for several times in one frame is played once by
		// Update.
		if(m_dicUI_SoundList.ContainsKey(strSoundName))
		{
			return;
		}
		
		m_dicUI_SoundList.Add(strSoundName,strSoundName);
	}
	
	// 로비 사운드 갱신
	public void UpdateLobbySound()
	{
		if(m_GameSound != null)
		{
			if(m_GameSound.isComplete == false)
			{
				// Runs every frame until the track completes: start and stop checks, the two
				// fades, then Changing, which may force a stop, and Complete, which may mark the
				// track done.
				m_GameSound.Play();
				m_GameSound.Stop();
				m_GameSound.FadeIn();
				m_GameSound.FadeOut();
				m_GameSound.Changing();
				m_GameSound.Complete();
			}
			else
			{// 체인지 타입인 경우는 대기 인덱스가 있다
				if(m_StandbyIndex != -1)
				{
					m_GameSound.gameSoundData.clip = m_SoundClipList[m_StandbyIndex];
					m_GameSound.Startup();
					m_StandbyIndex = -1;
				}
			}
		}
	}

	public void TurnOn(bool isOn)
	{
		m_isPlay = isOn;
		m_GameSoundSourceMgr.TurnOn(isOn);
	}
}
