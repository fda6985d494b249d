/*
 * A MonoBehaviour whose constructor and Start do nothing.
 */
using UnityEngine;

public class RegisterBloomEffectToOptionBuff : MonoBehaviour
{
	#region Constructor
	public RegisterBloomEffectToOptionBuff()
	{
	}
	#endregion


	#region Helper
	void Start()
	{
	}
	#endregion
}
