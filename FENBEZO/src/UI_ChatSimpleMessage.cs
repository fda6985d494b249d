/// <summary>
/// Shows one chat line in a lobby window and an in-game window, then fades it out after a delay.
/// changeLocation picks the active window and sets the processing flags. setMessage writes the text
/// to both labels and, for each window whose flag is set, restarts a coroutine. That coroutine
/// raises the panel to full alpha, waits the configured time, then plays a one-second fade to zero.
/// Both windows share one panel alpha, one tween and one coroutine, so a message restarts the fade
/// for both. init must run first, since it fetches the panel.
/// </summary>
public class UI_ChatSimpleMessage : UI_BaseEntity {
	public UnityEngine.Transform m_LobbyMessageWindow = null;
	public UILabel m_LobbyMessageLabel = null;
	public UnityEngine.Transform m_InGameMessageWindow = null;
	public UILabel m_InGameMessageLabel = null;
	
	private UIPanel m_Panel = null;
	/// <summary>
	/// Set by changeLocation; only when a flag is set does setMessage restart the show-and-fade
	/// cycle.
	/// </summary>
	private bool m_InGameProcess = false;
	private bool m_LobbyProcess = false;
	
	/// <summary>
	/// Stays null until the first fade creates the tween.
	/// </summary>
	private TweenAlpha m_TweenAlpha = null;
	public override void init ()
	{
		base.init ();
		Tag = typeof(UI_ChatSimpleMessage).Name;
		m_Panel = GetComponent<UIPanel>();
	}
	public override void update ()
	{
		base.update ();
	}
	public override void release ()
	{
		base.release ();
	}
	public override void reset ()
	{
		base.reset ();
	}
	public void setMessage( string msg_ ) {
		setMessage_Lobby(msg_);
		setMessage_InGame(msg_);
	}
	
	public void setMessage_Lobby( string msg_ ) {
		m_LobbyMessageLabel.text = msg_;

		if(m_LobbyProcess) {
			// A fade already in progress is rewound and stopped so it does not pull alpha back
			// down after the coroutine sets it to 1.
			if(m_TweenAlpha) {
				m_TweenAlpha.Reset();
				m_TweenAlpha.enabled = false;
			}
			// The coroutine is started by name so StopCoroutine can cancel a pending wait, which
			// makes each new message restart the full delay.
			StopCoroutine("WaitToProcessSimpleChatHide");
			StartCoroutine("WaitToProcessSimpleChatHide");
		}
	}
	public void setMessage_InGame( string msg_ ) {
		m_InGameMessageLabel.text = msg_;

		if(m_InGameProcess) {
			if(m_TweenAlpha) {
				m_TweenAlpha.Reset();
				m_TweenAlpha.enabled = false;
			}
			StopCoroutine("WaitToProcessSimpleChatHide");
			StartCoroutine("WaitToProcessSimpleChatHide");
		}
	}
	
	public void setActive_Lobby(bool isActive_ ) {
		m_LobbyMessageWindow.gameObject.SetActive(isActive_);
	}
	
	public void setActive_InGame(bool isActive_ ) {
		m_InGameMessageWindow.gameObject.SetActive(isActive_);		
	}
		
	public void changeLocation( DefineTutorial.DATA_LOCATION location_ ) {
		// Every location change clears the in-game flag and hides the panel through alpha 0; the
		// lobby flag changes only on Lobby_Enter and Lobby_Exit.
		m_InGameProcess = false;
		m_Panel.alpha = 0f;
		if(location_ == DefineTutorial.DATA_LOCATION.Lobby_Enter) {
			m_LobbyProcess = true;
			
			setActive_Lobby(true);
			setActive_InGame(false);
			return;
		} else if(location_ == DefineTutorial.DATA_LOCATION.Lobby_Exit) {
			m_LobbyProcess = false;
			
			setActive_Lobby(false);
			setActive_InGame(false);
			return;
		} else if(location_ == DefineTutorial.DATA_LOCATION.InGame_Process) {
			m_InGameProcess = true;
			
			setActive_InGame(true);
			return;
		} else if(location_ == DefineTutorial.DATA_LOCATION.InGame_Result) {
			// Hides the in-game window; its flag was already cleared above, so later messages
			// won't restart the fade.
			setActive_InGame(false);
			return;
		}
	}
	
	public void show(){
		setActive(true);
	}
	public void hide(){
		// Only the windows are deactivated; panel alpha and the processing flags are left
		// unchanged.
		m_LobbyMessageWindow.gameObject.SetActive(false);
		m_InGameMessageWindow.gameObject.SetActive(false);
	}
	
	private System.Collections.IEnumerator WaitToProcessSimpleChatHide() {
		m_Panel.alpha = 1f;
		yield return new UnityEngine.WaitForSeconds(NGCDataMgr.Instance.DataVar.inGame.waitToProcessSimpleChatHideTime);
		InGameHideProcess();
	}
	
	//	숨기는거 처리
	public void InGameHideProcess() {
		playTweenAlpha();
	}
	
	public void playTweenAlpha() {
		if(m_TweenAlpha == null) {
			// UITweener.Begin starts the tween on creation; later calls rewind and replay the
			// stored tween instead.
			TweenAlpha tween = UITweener.Begin<TweenAlpha>( gameObject, 1f );
			tween.from = 1f;
			tween.to = 0f;
			tween.duration = 1f;
			
			m_TweenAlpha = GetComponent<TweenAlpha>();
		}
		else {
			m_TweenAlpha.Reset();
			m_TweenAlpha.PlayForward();
		}
	}
}
