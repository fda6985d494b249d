using UnityEngine;

public class GameSound
{
	private DBSoundTypeData m_GameSoundTypeData;	// 게임 사운드 타입 정보
	private DBSoundData m_GameSoundData;			// 게임 사운드 정보
	
	private GameSoundSource m_GameSoundSource;		// 게임 사운드 소스
	private GameSoundClip m_GameSoundClip = new GameSoundClip();
	// Time Manager
	private float m_StartTime;						// 시작 시간
	private float m_PlayTime;						// 플레이 시간
	private float m_ChangeTime;						// Change 시간
	
	// Play Manager
	private bool m_isPlaying;						// 사운드 플레이 상태 정보
	private bool m_isChanging;						// 사운드 체인지 상태 정보
	private bool m_isComplete;						// 사운드 완료 상태 정보
	private int m_PlayCount;						// 플레이 카운트
	
	// Get, Set
	public DBSoundTypeData gameSoundTypeData
	{	
		get { return m_GameSoundTypeData; }
		set { m_GameSoundTypeData = value; }
	}
	
	public DBSoundData gameSoundData
	{
		get { return m_GameSoundData; }
		set { m_GameSoundData = value; }
	}
	
	public GameSoundSource gameSoundSoruce
	{
		get { return m_GameSoundSource; }
		set { m_GameSoundSource = value; }	
	}

	public GameSoundClip gameSoundClip
	{
		get { return m_GameSoundClip; }
		set { m_GameSoundClip = value; }
	}
	
	public bool isPlaying
	{
		get { return m_isPlaying; }
	}
	
	public bool isComplete
	{
		get { return m_isComplete; }
	}
	
	public AudioSource audio
	{
		get { return gameSoundSoruce.audio; }
	}
	
	public AudioClip clip
	{
		get { return gameSoundClip.clip; }
	}
	
	// 소스 볼륨: PLAY/BGM 은 데이터 볼륨, 그 외(PlayOneShot 에 볼륨을 넘김)는 1
	private float SourceVolume
	{
		get { return (gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY || gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM) ? gameSoundData.m_Volume : 1.0f; }
	}
	
	// 플레이 카운터 증가
	private void IncrementPlayCount()
	{
		m_PlayCount++;
	}
	
	// 시작 
	public void Startup()
	{
		m_StartTime = Time.time;
		
		m_PlayTime = 0;
		
		m_ChangeTime = 0;
		
		m_isPlaying = false;
		
		m_isChanging = false;
		
		m_isComplete = false;
		
		m_PlayCount = 0;
		
		gameSoundClip.clip = gameSoundData.clip;

		if(gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY || gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM)
		{
			audio.clip = clip;
			audio.volume = gameSoundData.m_Volume;
		}
		else
		{
			audio.volume = 1.0f;
		}

		// Min,Max Distance 설정
		audio.minDistance = gameSoundData.m_minDistance;
		audio.maxDistance = gameSoundData.m_maxDistance;
	}
	
	public void Change()
	{
		if(m_isChanging == false)
		{
			m_ChangeTime = Time.time;
			m_isChanging = true;
		}
	}
	
	// 오디오 플레이
	private void AudioPlay()
	{
		IncrementPlayCount();
		
		m_PlayTime = Time.time;
		
		m_isPlaying = true;

		if(gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY || gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM)
		{
			audio.Play();
		}
		else if( NGCGameDocument.Instance.Option.IsOnFXSound )
		{
			audio.PlayOneShot(clip, gameSoundData.m_Volume);
		}
	}
	
	// 오디오 정지
	private void AudioStop()
	{
		m_PlayTime = 0f;
		
		m_isPlaying = false;
		
		// PlayOneShot 형태로 재생 중이던 사운드는 루프일 경우 볼륨이 0이 되면 재생이 끊어지는 것처럼 보이기 때문에 Stop을 제한
		if(gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.PLAY || gameSoundTypeData.m_PlayType == DefineGameSound.PlayType.BGM)
		{
			audio.Stop();
		}
		
		// 페이드 아웃 중이던 사운드는 볼륨값 원복
		if(gameSoundData.m_FadeOutTime > 0f)
		{
			audio.volume = SourceVolume;
		}
	}

	// 오디오 플레이, 정지 조건 확인 -> 조건에 따른 LoopGap 시간을 얻어온다.
	private bool PlayAndStopCondition(bool p_bStart ,out float p_fLoopGapTime)
	{
		bool p_bResult = false;
		p_fLoopGapTime = 0.0f;

		if(gameSoundData.m_LoopType == DefineGameSound.LoopType.INFINITE)
		{
			p_fLoopGapTime = gameSoundData.m_LoopGapTime;
			p_bResult = true;
		}
		else
		{
			int iLoopCount = 1;

			if(gameSoundData.m_LoopType == DefineGameSound.LoopType.LOOP)
			{
				iLoopCount = gameSoundData.m_LoopCount;
				p_fLoopGapTime = gameSoundData.m_LoopGapTime;
			}

			if(p_bStart == true)
			{
				p_bResult = m_PlayCount <= iLoopCount - 1 ? true : false;
			}
			else
			{
				p_bResult = m_PlayCount <= iLoopCount ? true : false;
			}
		}

		return p_bResult;
	}
	
	// 재생
	public void Play()
	{
		if(m_isPlaying == false) 
		{
			float p_fLoopGapTime = 0.0f;

			// 1. 플레이 조건 ( 무한 or 갯수 ) 확인 
			if(PlayAndStopCondition(true, out p_fLoopGapTime) == true)
			{
				// 2. 실제 시간으로 플레이 조건 확인,시작 시간 + 클립 지연 시간 + ((클립 길이 + 루프 간격 시간) * 플레이 카운트)
				if(Time.time >= m_StartTime + gameSoundData.m_BeginTime + (clip.length + p_fLoopGapTime) * m_PlayCount)
				{
					AudioPlay();
				}
			}	
		}
	}
	
	// 정지
	public void Stop()
	{
		if(m_isPlaying == true)  
		{
			float p_fLoopGapTime = 0.0f;

			if(PlayAndStopCondition(false, out p_fLoopGapTime) == true)
			{
				// 시작 시간 + 클립 지연 시간 + ((클립 길이 * 플레이 카운트) + (루프 간격 시간 * [플레이 카운트 - 1])
				if(Time.time >= m_StartTime + gameSoundData.m_BeginTime + (clip.length * m_PlayCount + p_fLoopGapTime * ( m_PlayCount - 1)))
				{
					AudioStop();
				}
			}
		}
	}
	
	// 강제 정지
	public void ForcedStop()
	{
		AudioStop();
		
		m_isComplete = true;
		
		m_GameSoundSource.employ = false;
	}
	
	// 페이드 인
	public void FadeIn()
	{
		if(m_isPlaying == true && m_isChanging == false)
		{
			if(gameSoundData.m_FadeInTime > 0f)
			{
				float p_fFadeInTime = Time.time - m_PlayTime;
				
				if(p_fFadeInTime >= 0f && p_fFadeInTime <= gameSoundData.m_FadeInTime)
				{
					audio.volume = (p_fFadeInTime / gameSoundData.m_FadeInTime) * SourceVolume;
				}
			}
		}
	}
	
	// 페이드 아웃
	public void FadeOut()
	{
		if(m_isPlaying == true && m_isChanging == false)
		{
			if(gameSoundData.m_FadeOutTime > 0f)
			{
				float p_fFadeOutTime = Time.time - (m_PlayTime + clip.length - gameSoundData.m_FadeOutTime);
				
				if(p_fFadeOutTime >= 0f && p_fFadeOutTime <= gameSoundData.m_FadeOutTime)
				{
					audio.volume = ((gameSoundData.m_FadeOutTime - p_fFadeOutTime) / gameSoundData.m_FadeOutTime) * SourceVolume;
				}
			}
		}
	}
	
	// 체인지
	public void Changing()
	{
		if(m_isPlaying == true && m_isChanging == true)
		{
			if(gameSoundData.m_FadeOutTime > 0f)
			{
				float p_fFadeOutTime = Time.time - m_ChangeTime;
				
				if(p_fFadeOutTime >= 0f && p_fFadeOutTime <= gameSoundData.m_FadeOutTime)
				{
					audio.volume = ((gameSoundData.m_FadeOutTime - p_fFadeOutTime) / gameSoundData.m_FadeOutTime) * gameSoundData.m_Volume;
				}
				else // 체인지 연산 시간이 끝났을 때 체인지를 호출하면 바로 해당 함수에서 강제 스탑 시키기
				{
					ForcedStop();
				}
			}
			else
			{
				ForcedStop();
			}
		}
	}
	
	// 완료
	public void Complete()
	{
		if(gameSoundData.m_LoopType == DefineGameSound.LoopType.ONCE)
		{
			if(Time.time >= m_StartTime + gameSoundData.m_BeginTime + clip.length)
			{
				m_isComplete = true;
				
				m_GameSoundSource.employ = false;
			}
		}
		else if(gameSoundData.m_LoopType == DefineGameSound.LoopType.LOOP)
		{
			if(Time.time >= m_StartTime + gameSoundData.m_BeginTime + (clip.length + gameSoundData.m_LoopGapTime )* gameSoundData.m_LoopCount)
			{
				m_isComplete = true;
				
				m_GameSoundSource.employ = false;
			}
		}
	}
}
