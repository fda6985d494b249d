/*
 * Shows a debug overlay: a small checkbox in the top-left corner turns on a draggable window that
 * lists device, graphics and OS capabilities, the MAC address and Android memory figures. While
 * the checkbox is on, memory figures are fetched once a second by InvokeRepeating. Turning it off
 * cancels that polling and hides the window. The MAC address is read only once, in Awake.
 */
using UnityEngine;
using System.Security.Cryptography;
using SolriRel;

public class FLComSystemInfo : MonoBehaviour 
{
	/// <summary>
	/// Filled once in Awake and kept as an empty string when the lookup returns null or empty, so
	/// the label shows blank.
	/// </summary>
	string m_MacAddress = string.Empty;
	
	Vector2 m_ScrollPosition;
	/// <summary>
	/// Sized and centred in Start, then replaced each OnGUI call by the value GUI.Window returns,
	/// so a dragged position persists between frames.
	/// </summary>
	Rect m_WindowRect;
	/// <summary>
	/// State of the corner checkbox; it controls both the memory polling and whether the window is
	/// drawn.
	/// </summary>
	bool m_Toggle;
	
	/// <summary>
	/// Flipped by the "Visible" button; it hides only the labels, while the window and scroll view
	/// stay open.
	/// </summary>
	bool m_IsView = true;
	
	/// <summary>
	/// Null until the first poll. Afterwards entries 0 to 3 are shown as total, available,
	/// threshold and low-memory.
	/// </summary>
	string[] m_MemInfos;
	
	void Awake()
	{
		m_MacAddress = SolriRel.FLNet.GetMacAddress();
		if ( string.IsNullOrEmpty( m_MacAddress ) == true )
			m_MacAddress = string.Empty;
	}
	
	/// <summary>
	/// Called only by name through InvokeRepeating and CancelInvoke, so renaming it breaks those
	/// string references.
	/// </summary>
	void GetMemoryInfo()
	{
		m_MemInfos = FLSystem.GetMemoryInfos();	
	}
	
	void Start()
	{
		// The window is 60% of the screen width and 50% of its height, centred. For example, at
		// 1280x720 it is 768x360 at (256, 180).
		m_WindowRect.width = Screen.width * 0.6f;
		m_WindowRect.height = Screen.height * 0.5f;
		m_WindowRect.x = (Screen.width - m_WindowRect.width) * 0.5f;
		m_WindowRect.y = (Screen.height - m_WindowRect.height) * 0.5f;
	}
	
	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(10f, 10f, 50f, 50f));
		m_Toggle = GUILayout.Toggle(m_Toggle, string.Empty);
		if ( m_Toggle == true )
		{
			// OnGUI runs several times per frame, so without this check a new one-second repeat
			// would be scheduled on every call. The first fetch comes after 1 s, then every 1 s.
			if ( IsInvoking("GetMemoryInfo") == false )
				InvokeRepeating("GetMemoryInfo", 1f, 1f);
		}
		else
		{
			// Stops polling, but the last fetched m_MemInfos stay and are shown again when the
			// window reopens.
			CancelInvoke("GetMemoryInfo");
		}
		GUILayout.EndArea();
		
		if ( m_Toggle == true )
			m_WindowRect = GUI.Window(1, m_WindowRect, GUISystemInfo, "System Information");		
	}
	
	void GUISystemInfo( int windowID )
	{
		// The scroll view is 20 px narrower than the window to leave room inside its frame.
		m_ScrollPosition = GUILayout.BeginScrollView(m_ScrollPosition, GUILayout.Width(m_WindowRect.width - 20f), GUILayout.Height(m_WindowRect.height));
		if ( GUILayout.Button("Visible") == true )
			m_IsView = !m_IsView;
		
		if ( m_IsView == true )
		{
			if ( m_MemInfos != null )			
			{
				GUILayout.Label(string.Format("totalMem : {0}", m_MemInfos[0]));
				GUILayout.Label(string.Format("availableMegs : {0}", m_MemInfos[1]));
				GUILayout.Label(string.Format("threshold : {0}", m_MemInfos[2]));
				GUILayout.Label(string.Format("lowMemory : {0}", m_MemInfos[3]));
			}
			
			GUILayout.Label(string.Format("MacAddress : {0}", m_MacAddress));
			GUILayout.Label(string.Format("graphicsMemorySize : {0}", SystemInfo.graphicsMemorySize));
			GUILayout.Label(string.Format("systemMemorySize : {0}", SystemInfo.systemMemorySize));
			GUILayout.Label(string.Format("deviceModel : {0}", SystemInfo.deviceModel));
			GUILayout.Label(string.Format("deviceName : {0}", SystemInfo.deviceName));
			GUILayout.Label(string.Format("deviceType : {0}", SystemInfo.deviceType));
			GUILayout.Label(string.Format("deviceUniqueIdentifier : {0}", SystemInfo.deviceUniqueIdentifier));
			GUILayout.Label(string.Format("graphicsDeviceID : {0}", SystemInfo.graphicsDeviceID));
			GUILayout.Label(string.Format("graphicsDeviceName : {0}", SystemInfo.graphicsDeviceName));
			GUILayout.Label(string.Format("graphicsDeviceVendor : {0}", SystemInfo.graphicsDeviceVendor));
			GUILayout.Label(string.Format("graphicsDeviceVendorID : {0}", SystemInfo.graphicsDeviceVendorID));
			GUILayout.Label(string.Format("graphicsDeviceVersion : {0}", SystemInfo.graphicsDeviceVersion));
			GUILayout.Label(string.Format("graphicsPixelFillrate : {0}", SystemInfo.graphicsPixelFillrate));
			GUILayout.Label(string.Format("graphicsShaderLevel : {0}", SystemInfo.graphicsShaderLevel));
			GUILayout.Label(string.Format("npotSupport : {0}", SystemInfo.npotSupport));
			GUILayout.Label(string.Format("operatingSystem : {0}", SystemInfo.operatingSystem));
			GUILayout.Label(string.Format("processorCount : {0}", SystemInfo.processorCount));
			GUILayout.Label(string.Format("processorType : {0}", SystemInfo.processorType));
			GUILayout.Label(string.Format("supportedRenderTargetCount : {0}", SystemInfo.supportedRenderTargetCount));
			GUILayout.Label(string.Format("supports3DTextures : {0}", SystemInfo.supports3DTextures));
			GUILayout.Label(string.Format("supportsAccelerometer : {0}", SystemInfo.supportsAccelerometer));
			GUILayout.Label(string.Format("supportsComputeShaders : {0}", SystemInfo.supportsComputeShaders));
			GUILayout.Label(string.Format("supportsGyroscope : {0}", SystemInfo.supportsGyroscope));
			GUILayout.Label(string.Format("supportsImageEffects : {0}", SystemInfo.supportsImageEffects));
			GUILayout.Label(string.Format("supportsInstancing : {0}", SystemInfo.supportsInstancing));
			GUILayout.Label(string.Format("supportsLocationService : {0}", SystemInfo.supportsLocationService));
			GUILayout.Label(string.Format("supportsRenderTextures : {0}", SystemInfo.supportsRenderTextures));
			GUILayout.Label(string.Format("supportsShadows : {0}", SystemInfo.supportsShadows));
			GUILayout.Label(string.Format("supportsStencil : {0}", SystemInfo.supportsStencil));
			GUILayout.Label(string.Format("supportsVertexPrograms : {0}", SystemInfo.supportsVertexPrograms));
			GUILayout.Label(string.Format("supportsVibration : {0}", SystemInfo.supportsVibration));
		}
		GUILayout.EndScrollView();

		// The drag rectangle is larger than any window, so the whole window area acts as the drag
		// handle.
		GUI.DragWindow(new Rect(0,0, 10000,10000) );
	}
}
