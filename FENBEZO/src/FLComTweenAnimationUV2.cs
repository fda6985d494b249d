/*
 * Each frame adds speed times frame time to the renderer material's main texture offset on the
 * axis chosen by type. A component that passes 1 snaps back to 0, and one that drops below 0 snaps
 * back to 1. Start picks the update method once, and Update calls it every frame.
 */
using UnityEngine;

[AddComponentMenu("SolriRel/Tweening/AnimationUV2")]
public class FLComTweenAnimationUV2 : MonoBehaviour
{
	public enum TYPE
	{
		X,
		Y,
		X_Y,
	}

	delegate void DelegateUpdateFunc();

	/// <summary>
	/// Read only in Start, so changing it later has no effect, while speed is read every frame.
	/// </summary>
	public TYPE type = TYPE.X;

	DelegateUpdateFunc updateFunc = null;



	/// <summary>
	/// Offset units per second; a negative value scrolls backward and wraps from 0 to 1.
	/// </summary>
	public float speed = 0.5f;

	// Use this for initialization
	void Start ()
	{
		// Any value other than X or Y, X_Y included, selects UpdateXY.
		if(type == TYPE.X)
			updateFunc = UpdateX;
		else if(type == TYPE.Y)
			updateFunc = UpdateY;
		else
			updateFunc = UpdateXY;
	}
	
	// Update is called once per frame
	void Update ()
	{
		updateFunc();
	}

	void UpdateX()
	{
		renderer.material.mainTextureOffset = new Vector2(
			renderer.material.mainTextureOffset.x+speed*Time.deltaTime,
			renderer.material.mainTextureOffset.y);
		
		// Resets to exactly 0, so at offset 0.98 with a step of 0.05 the 0.03 overshoot is
		// dropped.
		if(renderer.material.mainTextureOffset.x > 1)
		{
			renderer.material.mainTextureOffset = new Vector2(0,renderer.material.mainTextureOffset.y);
		}
		
		if(renderer.material.mainTextureOffset.x < 0)
		{
			renderer.material.mainTextureOffset = new Vector2(1,renderer.material.mainTextureOffset.y);
		}
	}

	void UpdateY()
	{
		renderer.material.mainTextureOffset = new Vector2(
			renderer.material.mainTextureOffset.x,
			renderer.material.mainTextureOffset.y+speed*Time.deltaTime);
		
		if(renderer.material.mainTextureOffset.y > 1)
		{
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x,0);
		}
		
		if(renderer.material.mainTextureOffset.y < 0)
		{
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x,1);
		}
	}

	void UpdateXY()
	{
		renderer.material.mainTextureOffset = new Vector2(
			renderer.material.mainTextureOffset.x+speed*Time.deltaTime,
			renderer.material.mainTextureOffset.y+speed*Time.deltaTime);
		
		// Both axes move by the same step, giving diagonal scrolling, and each axis wraps on its
		// own.
		if(renderer.material.mainTextureOffset.x > 1)
		{
			renderer.material.mainTextureOffset = new Vector2(0,renderer.material.mainTextureOffset.y);
		}
		
		if(renderer.material.mainTextureOffset.x < 0)
		{
			renderer.material.mainTextureOffset = new Vector2(1,renderer.material.mainTextureOffset.y);
		}
		
		if(renderer.material.mainTextureOffset.y > 1)
		{
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x,0);
		}
		
		if(renderer.material.mainTextureOffset.y < 0)
		{
			renderer.material.mainTextureOffset = new Vector2(renderer.material.mainTextureOffset.x,1);
		}
	}
}
