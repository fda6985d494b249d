using UnityEngine;

[AddComponentMenu("SolriRel/Sound/ComGameSound")]
public class ComGameSound : MonoBehaviour {
	
	protected GameSoundSourceMgr m_GameSoundSourceMgr = new GameSoundSourceMgr();
	public int m_MakeCount = 1;	// 인게임 사운드 생성 갯수

	[SerializeField] public bool m_isPlay = true;			// 이 스크립트가 담겨진 오브젝트의 사운드 플레이 유무

	public bool isPlay
	{
		get { return m_isPlay; }
		set { m_isPlay = value; }
	}
	
	void Awake()
	{
		// 이 스크립트는 게임 오브젝트에 착용되어 있으므로 게임오브젝트를 넘겨준다.
		m_GameSoundSourceMgr.CreateGameSoundSource(m_MakeCount, this.gameObject);
	}
	
	void Update ()
	{
		UpdateGameSound();
	}
	
	public void PlayGameSound(int p_iSoundID)
	{
		if(isPlay)
		{
			GameSoundGroupMgr.Instance.Make(p_iSoundID, m_GameSoundSourceMgr);
		}
	}
	
	private void UpdateGameSound()
	{
		GameSoundGroupMgr.Instance.Update();
	}

	public void TurnOn(bool isOn)
	{
		m_isPlay = isOn;
		m_GameSoundSourceMgr.TurnOn(isOn);
	}
}
