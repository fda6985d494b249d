/*
 * Runs a lobby character's animation as a small state machine. Idle, SelChar and MainLobby
 * cross-fade a clip through bsAnimation and set the state, and Update then polls that state every
 * frame to choose the next clip. In main-lobby mode the character idles for mainLobbyAniCoolTime
 * seconds. The next entry of lobbyAniID then plays to its end, and control returns to idle,
 * cycling through the array.
 */
using UnityEngine;

public class LobbyAniCtrl : MonoBehaviour
{
	public enum STATE_TYPE
	{
		NONE,
		IDLE,
		SEL_CHAR,
		MAIN_LOBBY,
	}

	STATE_TYPE state = STATE_TYPE.NONE;
	bool isMainLobby = false;
	public DefineGamePlay.ANIMATION_PLAYER_ID[] lobbyAniID;
	int lobbyAniIndex = 0;
	float startTime = 0.0f;

	public ComBSAnimation bsAnimation;

	void RMAPalySound(string soundName)
	{
		ComLobbySound.root.Play_UI_Sound(soundName);
	}

	void Update()
	{
		switch( state )
		{
			case STATE_TYPE.IDLE:
				UpdateIdle();
				break;

			case STATE_TYPE.SEL_CHAR:
				UpdateSelChar();
				break;

			case STATE_TYPE.MAIN_LOBBY:
				UpdateMainLobby();
				break;
		}
	}

	public void Idle(bool isForcedChange)
	{
		// isForcedChange replays the idle clip even when already idle. The state only changes when
		// the clip exists, so a missing clip leaves the previous state running.
		if( state != STATE_TYPE.IDLE || isForcedChange )
		{
			int idleAniID = (int)DefineGamePlay.ANIMATION_PLAYER_ID.LOBBY_IDLE;
			if( bsAnimation != null && bsAnimation.IsAniIDExist(idleAniID) )
			{
				bsAnimation.CrossFadeClip(idleAniID);
				ChangeState(STATE_TYPE.IDLE);
			}
		}
	}

	public void SelChar(bool isForcedChange)
	{
		if( state != STATE_TYPE.SEL_CHAR || isForcedChange )
		{
			int idleAniID = (int)DefineGamePlay.ANIMATION_PLAYER_ID.SEL_CHAR;
			if( bsAnimation != null && bsAnimation.IsAniIDExist(idleAniID) )
			{
				bsAnimation.CrossFadeClip(idleAniID);
				ChangeState(STATE_TYPE.SEL_CHAR);
			}
		}
	}

	public void MainLobby(bool isReset)
	{
		// With isReset, the rotation restarts only while this object is inactive in the hierarchy;
		// an active controller keeps its current cycle.
		if (isReset)
		{ 
			if (gameObject.activeInHierarchy == false)
			{
				isMainLobby = true;
				lobbyAniIndex = 0;
				startTime = Time.time;
				Idle(true);
			}
		}
		else
		{
			isMainLobby = true;
			lobbyAniIndex = 0;
			startTime = Time.time;
			Idle(false);
		}
	}

	void UpdateIdle()
	{
		if( isMainLobby )
		{
			float elapseTime = Time.time - startTime;
			// If the lobby clip is missing, nothing changes and it is retried every frame once the
			// cooldown has passed.
			if( elapseTime >= NGCDataMgr.Instance.DataVar.lobbyInfo.mainLobbyAniCoolTime )
			{
				if( bsAnimation != null && bsAnimation.IsAniIDExist((int)lobbyAniID[lobbyAniIndex]) )
				{
					bsAnimation.CrossFadeClip((int)lobbyAniID[lobbyAniIndex]);
					ChangeState(STATE_TYPE.MAIN_LOBBY);
				}
			}
		}
	}
	
	void UpdateSelChar()
	{
		if( bsAnimation != null 
		&& bsAnimation.IsAniIDExist((int)DefineGamePlay.ANIMATION_PLAYER_ID.SEL_CHAR) 
		&& bsAnimation.IsFullNormalize((int)DefineGamePlay.ANIMATION_PLAYER_ID.SEL_CHAR) )
		{
			Idle(false);
		}
	}

	void UpdateMainLobby()
	{
		if( bsAnimation != null 
		&& bsAnimation.IsAniIDExist((int)lobbyAniID[lobbyAniIndex]) 
		&& bsAnimation.IsFullNormalize((int)lobbyAniID[lobbyAniIndex]) )
		{
			// Wraps the index: with three IDs the order is 0, 1, 2, 0.
			lobbyAniIndex++;
			if( lobbyAniID.Length <= lobbyAniIndex )
			{
				lobbyAniIndex = 0;
			}
			
			// Restarting the timer gives each idle gap a full cooldown before the next lobby clip.
			startTime = Time.time;
			Idle(false);
		}
	}

	void ChangeState(STATE_TYPE state)
	{
		this.state = state;
	}
}
