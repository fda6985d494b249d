/*
 * Implements a two-state LEFT/RIGHT toggle. A click reaches OnToggle with a GameObject or a name,
 * "Left" or "Right" maps to a state, and a real change plays a sound, swaps the sprites and sends
 * m_CallBackFunc to m_MessageReceiver with a ToggleMessage. The message carries the new state as
 * an int plus this toggle's GameObject, so a receiver can call isToggleLeft or send
 * revertUIToggleState back to undo the switch.
 */
using UnityEngine;

public class ToggleMessage
{
	public int valueInt;
	public GameObject receiver;

	public ToggleMessage(int value_, GameObject go_)
	{
		valueInt = value_;
		receiver = go_;
	}
	public void revertUIToggleState()
	{
		if(receiver != null)
		{
			// Asks the sending toggle to flip back. DontRequireReceiver means nothing fails if the
			// GameObject has no method of that name.
			receiver.SendMessage("revertUIToggleState", null, SendMessageOptions.DontRequireReceiver);
		}
	}

	public bool isToggleLeft()
	{
		bool ret = false;

		if ((UI_ComUIToggle.ToggleState)valueInt == UI_ComUIToggle.ToggleState.LEFT)
			ret = true;

		return ret;
	}

}

public class UI_ComUIToggle : MonoBehaviour
{
	private const int Toggle_Disabled = 0;
	private const int Toggle_Enabled = 1;


	[System.Serializable]
	public enum ToggleState
	{
		LEFT, RIGHT, END	
	};

	public GameObject		m_MessageReceiver;
	
	public string			m_CallBackFunc;


	public UISprite[] 		m_SpriteToggles;

	public string[] 		m_SpriteImageName;


	private ToggleState 	m_ToggleStatus;

	// Use this for initialization
	void Start () 
	{
	}
	

	public void setUIToggleStatus(int state_)
	{
		setUIToggleStatus((ToggleState)state_);
	}
	/// <summary>
	/// Sets the sprites without notifying the receiver. Values at or above END are clamped to END,
	/// which matches no loop index, so every sprite then gets the disabled image. For example,
	/// RIGHT gives sprite 1 name index 1 and sprite 0 name index 0, so both arrays need at least
	/// two entries.
	/// </summary>
	public void setUIToggleStatus(ToggleState state_)
	{
		if (state_ >= ToggleState.END)
			state_ = ToggleState.END;

		m_ToggleStatus = state_;

		for (int i = 0 ; i< (int)ToggleState.END ; i++)
		{
			if (i == (int)m_ToggleStatus)
			{				
				m_SpriteToggles[i].spriteName = m_SpriteImageName[1]; // Enabled 상태 이미지
			}
			else
			{
				m_SpriteToggles[i].spriteName = m_SpriteImageName[0]; // Disabled 상태 이미지
			}
		}

	}

	/// <summary>
	/// Returns true only for a move to a different LEFT or RIGHT state. The same state or END
	/// returns false.
	/// </summary>
	private bool changeToggleStatus(ToggleState state_)
	{
		bool ret = false;
			
		if (m_ToggleStatus == state_)
			return ret;

		ret = true;
		
		switch(state_)
		{
		case ToggleState.LEFT:
			break;
		case ToggleState.RIGHT:
			break;

		default:
			ret = false;
			break;

		}

		return ret;
	}

	private ToggleState convertStringToEnum(string state_)
	{
		ToggleState curState = ToggleState.END;

		// Names must match exactly, including case. Anything else yields END, which OnToggle
		// ignores.
		if (state_.Equals("Left"))
		{
			curState = ToggleState.LEFT;
		}
		else if (state_.Equals("Right"))
		{
			curState = ToggleState.RIGHT;
		}

		return curState;
	}

	private void OnToggle(GameObject objArg_)
	{
		string temp = objArg_.name;
		OnToggle(temp);
	}
	private void OnToggle(string arg_)
	{
		ToggleState state = convertStringToEnum(arg_);

		if (state == ToggleState.END)
			return;

		if (changeToggleStatus(state) == true)
		{
			ComLobbySound.root.Play_UI_Sound("UI_Page_Chage_01");

			setUIToggleStatus(state);
			if (m_MessageReceiver != null && string.IsNullOrEmpty(m_CallBackFunc) == false)
			{

				ToggleMessage obj = new ToggleMessage((int)this.m_ToggleStatus, base.gameObject);
				m_MessageReceiver.SendMessage(m_CallBackFunc, obj, SendMessageOptions.DontRequireReceiver);
			}
		}		
	}

	/// <summary>
	/// Flips LEFT and RIGHT without playing a sound or sending a message. END stays unchanged.
	/// </summary>
	public void revertUIToggleState()
	{
		if (m_ToggleStatus == ToggleState.LEFT)
		{
			setUIToggleStatus(ToggleState.RIGHT);
		}
		else if (m_ToggleStatus == ToggleState.RIGHT)
		{
			setUIToggleStatus(ToggleState.LEFT);
		}
	}
}
