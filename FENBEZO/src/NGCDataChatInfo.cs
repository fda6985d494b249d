using System;

[Serializable]
public class NGCDataChatInfo
{
	public DefineNGCChat.CHAT_TYPE chatType;
	public int maxSize;
}
