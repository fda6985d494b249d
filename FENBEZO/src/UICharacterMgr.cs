/*
 * Publishes itself as a static root and opens the selection panel, running Startup before Active
 * and then loading the base character into the scene.
 */
using UnityEngine;

public class UICharacterMgr : MonoBehaviour
{
	public static UICharacterMgr root = null;
	public UICharSelPanel charSelPanel;
	public Camera m_UICamera;

	void Awake()
	{
		root = this;
	}

	public void ChangeSelPanel()
	{
		charSelPanel.Startup();
		charSelPanel.Active();
        ComNGCSceneCharacter.root.LoadBaseCharacter();
	}

	public void SetDataAfterCompleteDownload()
	{
		// OFF 되있을 수 있으므로 일단 켜본다.
		charSelPanel.m_CameraObject = GameObject.FindWithTag(DefineSystem.TAG_Camera_Character_ChaRoot);
		m_UICamera.enabled = true;
		// Switching the object off and then on makes its components run OnDisable and OnEnable
		// even if it was already active.
		charSelPanel.m_CameraObject.SetActive(false);
		charSelPanel.m_CameraObject.SetActive(true);
	}
}
