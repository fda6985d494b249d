/*
 * Shared chat-server constants. ChatMessageType is the category byte of a chat system message
 * (the Type of NGCChatJsonParser, numbered like Bratevia.Chatting.GSToMain.E_CATTING_TYPE);
 * guild announcements are the category that goes to the guild chat tab.
 */
namespace bratevia_common
{
	public class GameStrings
	{
		public enum ChatMessageType : byte
		{
			CHAT_MESSAGE_GUILD_ITEM	= 7,
		}
	}
}
