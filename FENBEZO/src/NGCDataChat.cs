using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataChat
{
	public float tryConnectTime;
	public int nickNameSize;
	public int chatViewLineCount;
	public Color colorGen;
	public Color colorGuild;
	public Color colorWhisper;
	public int distributeSizeOnGroup;
	public List<NGCDataChatInfo> chatInfos = new List<NGCDataChatInfo>();
}
