// Stand-in for NGUI (UIButtonMessage): on a click it sends functionName to its target object
// (this object when none is set). LockAllButtons holds back every button message at once.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	/// <summary>While true, clicks send no message.</summary>
	static public bool LockAllButtons = false;

	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (enabled && !LockAllButtons) Send();
	}

	/// <summary>Sends functionName to the target, with this object as the argument where the method takes one.</summary>
	public void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
