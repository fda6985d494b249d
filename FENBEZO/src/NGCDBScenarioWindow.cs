using System;

[Serializable]
public class NGCDBScenarioWindow
{
	public int m_WindowID;
	public DefineNGCGamePlay.ScenarioWindowType m_WindowType;
	public int m_TextID;
	public string m_OtherFaceIcon;
}
