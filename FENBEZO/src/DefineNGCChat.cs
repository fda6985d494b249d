/// <summary>
/// Defines chat message kinds, channel states, error codes and notice text IDs, and turns an error
/// code into a text ID by adding it to a fixed base.
/// </summary>
public class DefineNGCChat
{
	public enum MESSAGE_TYPE
	{
		GENERAL_CHAT,
		WHISPER_CHAT,
		GUILD_CHAT,
		SYSTEM_MESSAGE,
		END
	}

	public enum CHAT_TYPE
	{
		/// <summary>
		/// NONE = -1 makes the following members start at 0, so they line up numerically with
		/// MESSAGE_TYPE.
		/// </summary>
		NONE = -1,
		GENERAL_CHAT_OR_SYSTEM_MESSAGE,
		WHISPER_CHAT,
		GUILD_CHAT,
		SYSTEM_MESSAGE,
		END
	}

	public enum ERR_CODE
	{
		SUCCESS,
		NEED_PATCH,
		NOT_FOUND_USER_INFO,
		INVAILD_MOVE_CHANNEL_NUM,
		AREADY_REQUSET_CHANNEL_NUM,
		BAD_REQUEST_CHANNEL,
		FAIL_TO_MOVE_CHANNEL,
		NOT_FOUND_USER
	}

	public enum CHANNEL_STATUS_TYPE
	{
		NOT_EXIST_IN_SERVER = -1,
		GOOD,
		NORMAL,
		CONFUSION
	}

	public enum CLIENT_NOTICE_TEXT_ID
	{
		CHANNEL_CONNECT = 9500001,
		MOVE_TO_CHANNEL,
		DISCONNECT,
		FAIL_TO_CONNECT
	}

	public enum SYSTEM_MSG_TYPE
	{
		GET_ITEM,
		REINFORCE_ITEM,
		ADD_SUMMON_BOARD,
		BUY_DOMINATOR_BUFF,
		WORLD_BOSS,
		NOTICE
	}

	public static int CONVERT_ERROR_CODE_TO_TEXT_ID(ERR_CODE errCode)
	{
		// Example: NOT_FOUND_USER (7) gives 9008007.
		return 9008000 + (int)errCode;
	}
}
