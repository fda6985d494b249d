using System;

[Serializable]
public class NGCDBScenarioText
{
	public int m_TextID;
	public int m_TextResourceID;
	public float m_TypingPerSec;
	public float m_NextWindowDelaySec;
}
