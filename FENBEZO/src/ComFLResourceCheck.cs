using UnityEngine;

/// <summary>
/// 리소스 확인용 창 (NGCSystemInfo.isCreateResourceCheck 일 때 앱 오브젝트에 붙는다).
/// 화면 오른쪽 위 토글을 켜면 1초마다 씬에 살아 있는 오브젝트 수와 관리 메모리를 세어 보여준다.
/// </summary>
public class ComFLResourceCheck : MonoBehaviour
{
	Vector2 m_ScrollPosition;
	Rect m_WindowRect;
	bool m_Toggle;

	string[] m_Infos;

	void Start()
	{
		m_WindowRect.width = Screen.width * 0.6f;
		m_WindowRect.height = Screen.height * 0.5f;
		m_WindowRect.x = (Screen.width - m_WindowRect.width) * 0.5f;
		m_WindowRect.y = (Screen.height - m_WindowRect.height) * 0.5f;
	}

	void CheckResource()
	{
		m_Infos = new string[]
		{
			string.Format("GameObject : {0}", Object.FindObjectsOfType(typeof(GameObject)).Length),
			string.Format("Renderer : {0}", Object.FindObjectsOfType(typeof(Renderer)).Length),
			string.Format("Animation : {0}", Object.FindObjectsOfType(typeof(Animation)).Length),
			string.Format("AudioSource : {0}", Object.FindObjectsOfType(typeof(AudioSource)).Length),
			string.Format("Camera : {0}", Object.FindObjectsOfType(typeof(Camera)).Length),
			string.Format("MonoBehaviour : {0}", Object.FindObjectsOfType(typeof(MonoBehaviour)).Length),
			string.Format("Mono memory : {0} KB", System.GC.GetTotalMemory(false) / 1024),
		};
	}

	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(Screen.width - 60f, 10f, 50f, 50f));
		m_Toggle = GUILayout.Toggle(m_Toggle, string.Empty);
		if ( m_Toggle == true )
		{
			if ( IsInvoking("CheckResource") == false )
				InvokeRepeating("CheckResource", 0f, 1f);
		}
		else
		{
			CancelInvoke("CheckResource");
		}
		GUILayout.EndArea();

		if ( m_Toggle == true )
			m_WindowRect = GUI.Window(2, m_WindowRect, GUIResourceInfo, "Resource Check");
	}

	void GUIResourceInfo( int windowID )
	{
		m_ScrollPosition = GUILayout.BeginScrollView(m_ScrollPosition, GUILayout.Width(m_WindowRect.width - 20f), GUILayout.Height(m_WindowRect.height));
		if ( m_Infos != null )
		{
			foreach ( string info in m_Infos )
				GUILayout.Label(info);
		}
		GUILayout.EndScrollView();

		GUI.DragWindow(new Rect(0,0, 10000,10000) );
	}
}
