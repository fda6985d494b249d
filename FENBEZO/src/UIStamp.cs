/*
 * Plays or stops the attached animation when one is set. FinishStamp relays a "FinishStamp"
 * message to msgObj when that is set, without requiring a receiver.
 */
using UnityEngine;
using UnityEngine.Events;
using SolriRel;

public class UIStamp : MonoBehaviour
{
	public GameObject	msgObj		{get;set;}
	
	public Animation ani;

	public void Play()
	{
		if(ani!=null)
			ani.Play();
	}

	public void Stop()
	{
		if(ani!=null)
			ani.Stop();
	}

	private void FinishStamp()
	{
		if( msgObj != null ) msgObj.SendMessage( "FinishStamp"	, SendMessageOptions.DontRequireReceiver	);;
	}
	
}
