/*
 * Gives breakable scene props a hit counter, a break-apart effect and a fade-out. Awake requires a
 * collider, a rigidbody and a NavMeshObstacle, hides the layer-14 child fragments and puts them to
 * sleep, freezes a linked friendGO, and on layer 14 marks the object destroyable. Each hit while
 * alive shakes it, and on layer 14 also lowers curBrokenCount and the HP bar, with OnDead called
 * at zero. OnDead removes the solid parts, releases the fragments with an explosion force, wakes
 * friendGO, plays the death sound, and schedules the fade and the final Destroy.
 */
using UnityEngine;
using System;
using static DefineGamePlay; // 영웅 모두 사용 
using SolriRel;

[System.Serializable]
public class BSGameObjectSoundComInfo
{
	/// <summary>
	/// Sound index played on death through this object's or the main player's sound component.
	/// </summary>
	public int deadSoundIdx;
}

public class ComBSGameObject : ComBSObject
{
	public float destroyPower = 450.0f;
	/// <summary>
	/// Hits needed to break; 3 means the third hit on a layer-14 object kills it.
	/// </summary>
	public int brokenCount = 1; // 파괴되기까지 
	public bool isMoveWhenColliding;
	public bool isDestory;
	/// <summary>
	/// Seconds after death before fading starts; disappearTime is both the fade length and the wait
	/// before destruction.
	/// </summary>
	public float startDisappearTime;
	public float disappearTime;
	public BSGameObjectSoundComInfo soundInfo = new BSGameObjectSoundComInfo();
	protected ComBSUIHudHP hudHP;
	
	private int curBrokenCount; // 현재 파괴 진행 중
	/// <summary>
	/// Kept frozen and non-colliding until this object dies, then handed back to physics.
	/// </summary>
	public GameObject friendGO; // 연계된 GO

	private NavMeshObstacle obstacle;

	protected override bool OnAwake()
	{
		if( !base.OnAwake() )
			return false;

		// Collider 확인 -------------------------------------
		if( collider == null ) {
			return false;
		}
		
		// Rigidbody 확인 -------------------------------------
		if( rigidbody == null ) {
			return false;
		}

		// Obstacle 가져옴 ---------------------------------
		obstacle = gameObject.GetComponent<NavMeshObstacle>();
		if( obstacle == null ) {
			return false;
		}
		
		// 연계 gameobject가 있으면
		SetBreakable(false);

		if(friendGO!=null) {
			friendGO.rigidbody.isKinematic = true;
			friendGO.collider.enabled = false;
			friendGO.rigidbody.Sleep();
			friendGO.rigidbody.detectCollisions = false;
		}

		if(gameObject.layer == 14) {
			this.bsOBType = (DefineGamePlay.BS_OBJECT_TYPE.GPOBJECT_BREAKABLE);
			isDestory = true;
		}

		if(hudHP == null) {
			hudHP = gameObject.GetComponent<ComBSUIHudHP>();
			if(hudHP != null) {
				hudHP.Initialize(true);
			}
		}
		
		return true;
	}

	protected override bool OnResetData()
	{
		// Refills the hit counter and shows a full HP bar on every reset.
		curBrokenCount = brokenCount;
		
		if(hudHP!=null) {
			hudHP.SetDisable(false);
			hudHP.SetHP(curBrokenCount,brokenCount);
		}

		if( !base.OnResetData() )
			return false;

		return true;
	}


	// 업데이트 -------------------------------------------------
	protected override void OnBeAttacked( ComBSObject attker )
	{
		if(!isDead) {
			// Objects that are not destroyable, or whose rigidbody is gone, ignore hits.
			if(isDestory&&rigidbody!=null) {
				iTween.ShakePosition(gameObject,iTween.Hash("x", 0.15f, "time", 0.15f));
				if(gameObject.layer == 14) {
					curBrokenCount--;
					if(hudHP != null) {
						hudHP.SetHP(curBrokenCount,brokenCount);
					}
					if(curBrokenCount <= 0) {
						if(hudHP != null) {
							hudHP.SetDisable(true);
						}
						OnDead();
					}
				}				
			}
		}
	}

	protected override void OnDead()
	{
		base.OnDead();
		
		// Only destroyable objects break; others have isDead cleared again so they stay alive
		// after base OnDead.
		if( isDestory ) {
			if( collider != null ) {
				collider.enabled = false;
			}
			if( renderer != null ) {
				renderer.enabled = false;
			}
			if( obstacle != null ) {
				obstacle.enabled = false;
			}
			
			// Components are disabled first because Destroy takes effect only at the end of the
			// frame.
			Destroy(collider);
			Destroy(rigidbody);
			Destroy(obstacle);
			
			SetBreakable(true); //파편 켜기.

			Invoke("StartDisAppear",startDisappearTime);
		}
		else {
			isDead = false;
		}
		
		if(friendGO != null) {
			friendGO.collider.enabled = true;
			friendGO.rigidbody.isKinematic = false;
			friendGO.rigidbody.WakeUp();
			friendGO.rigidbody.detectCollisions = true;
		}
		
		if(m_ComGameSound!=null) {
			m_ComGameSound.PlayGameSound(soundInfo.deadSoundIdx);
		}
		else {
			ComBSCharacter mainChar = ComBSMainPlayer.root.BSCharacter;
			mainChar.comGameSound.PlayGameSound(soundInfo.deadSoundIdx);
		}

		
		// Tells the main player's auto-hunt to drop this object, whether or not it was destroyed.
		ComBSMainPlayer.root.BSCharacter.AutoHunt.DeadObject(gameObject);
	}

	protected override void OnBSDestroy()
	{
		base.OnBSDestroy();
	}
	
	
	private void SetBreakable(bool isOn)
	{
		if(isOn) {
			// Only layer-14 children are fragments; once released they move to layer 0, so a later
			// call skips them.
			foreach(Transform child in transform) {
				if (child.gameObject.layer != 14) {
					continue;
				}
				
				child.collider.enabled = true;
				child.rigidbody.WakeUp();
				child.rigidbody.detectCollisions = true;
				child.rigidbody.isKinematic = false;
				
				// Pushes each fragment with destroyPower from its own position, lifted by an
				// upward modifier of 3.
				child.rigidbody.AddExplosionForce(destroyPower, child.position, 0F, 3F); //폭발
				child.gameObject.layer = 0;
				
				Renderer renderer = child.GetComponent<Renderer>();
				if(renderer != null) {
					renderer.enabled = true;
				}
			}
		} else {
			foreach(Transform child in transform) {
				if (child.gameObject.layer != 14) {
					continue;
				}
				
				child.collider.enabled = false;
				child.rigidbody.Sleep();
				child.rigidbody.detectCollisions = false;
				
				Renderer renderer = child.GetComponent<Renderer>();
				if(renderer != null) {
					renderer.enabled = false;
				}
			}
		}
	}
	
	private void StartDisAppear()
	{
		// Each direct child gets its own alpha fade lasting disappearTime.
		foreach(Transform ch in transform) {
			ComAlphaFade comAlphaFade = ch.gameObject.AddComponent<ComAlphaFade>();
			if(comAlphaFade != null) {
				comAlphaFade.Initailize(SolriRel.ComAlphaFade.FADE_TYPE.FADE_IN_OUT, 
				                        SolriRel.ComAlphaFade.COMPLETE_TYPE.DESTORY_SCRIPT,0,
				                        disappearTime, null);
			}
		}

		if(friendGO != null) {
			ComAlphaFade comAlphaFade = friendGO.AddComponent<ComAlphaFade>();
			if(comAlphaFade != null) {
				comAlphaFade.Initailize(SolriRel.ComAlphaFade.FADE_TYPE.FADE_IN_OUT, 
				                        SolriRel.ComAlphaFade.COMPLETE_TYPE.DESTORY_SCRIPT,0,
				                        disappearTime, null);
			}
		}

		// The object is destroyed once the fade time has passed.
		Invoke("EndDisappear",disappearTime);
	}
	
	private void EndDisappear()
	{
		Destroy(gameObject);
	}
}
