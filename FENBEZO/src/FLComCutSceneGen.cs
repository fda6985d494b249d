/*
 * Cutscene camera driven by its own animation: Awake hides it and removes layer 8 from its culling
 * mask, Play enables it and starts cameraAniClip, and Update calls End once the clip stops, which
 * hands control to the manager's EndCutScene. The RMA methods pass message strings on to the
 * manager's event object.
 */
using UnityEngine;

[AddComponentMenu("SolriRel/CutScene/FLComCutSceneGen")]
public class FLComCutSceneGen : MonoBehaviour {
	
	public int idx = 0;
	public AnimationClip cameraAniClip;
	public bool isUse = false;

	private bool isStart = false;
	
	private int playCount=0;
	public int PlayCount
	{
		get{return playCount;}
		set{playCount = value;}
	}
	
	void Awake()
	{
		isStart = false;
		camera.cullingMask &= ~(1 << 8 );
		camera.enabled = false;
	}
	
	void Update()
	{
		if(isStart == true )
		{
			if( gameObject.animation.IsPlaying( cameraAniClip.name ) == false )
			{
				End();
			}
		}
	}
	
	public void Play()
	{

		isStart = true;
		camera.enabled = true;
		gameObject.animation.Play( cameraAniClip.name );
	}
	
	public void End()
	{

		gameObject.animation.Stop ( );
		FLComCutSceneGenMgr.root.EndCutScene();
		isStart = false;
	}
	
	// 레이어 시퀀서용.
	public void RMASendMessage(string msg)
	{	

		FLComCutSceneGenMgr.root.SendMessageToEventGO(msg);
	}
	
	// 레이어 시퀀서용.
	public void RMASendMessages(string msgs)
	{
		string[] words = msgs.Split(',');
		
		string fisrtStr = words[0];
		
		// For "A,B,C" the first word is "A" and the rest is "B,C"; with no comma the rest is empty
		// and nothing is sent.
		string restStr = msgs.IndexOf(',') < 0 ? string.Empty : msgs.Substring(msgs.IndexOf(',') + 1);

		
		if (string.IsNullOrEmpty(restStr) == true)
			return;

		FLComCutSceneGenMgr.root.SendMessageToEventGO(fisrtStr, restStr);
	}
}
