/*
 * Zooms the selected camera's field of view with a two-finger pinch inside ZoomRect, changing it
 * by speed degrees per frame while both touches move. The widest allowed value is the field of
 * view read at Start and the narrowest is 15.
 */
using UnityEngine;

public class ComBSCameraZoomPinch : MonoBehaviour 
{
	public Camera selectedCamera;
	public int speed = 4;
	public float MINSCALE = 2.0f;
	public float MAXSCALE = 5.0f;
	public float minPinchSpeed = 3.0f;
	public float varianceInDistances = 5.0f;
	private float touchDelta;
	private float curFieldOfView;
	
	private Vector2 prevDist=new Vector2(0,0);
	private Vector2 curDist=new Vector2(0,0);
	
	/// <summary>
	/// The rect is empty by default, so no pinch is handled until ZoomRect is set.
	/// </summary>
	private Rect zoomRect = new Rect(0, 0, 0, 0);
	
	public Rect ZoomRect
	{
		get{return zoomRect;}
		set{zoomRect = value;}
	}
	
	void Start() 
	{
		curFieldOfView = selectedCamera.fieldOfView;
	}
	
	void Update() 
	{
		if(Input.touchCount==2)
		{
	    	if ((Input.GetTouch(0).phase == TouchPhase.Moved)  && (Input.GetTouch(1).phase == TouchPhase.Moved))
		    {
				if(zoomRect.Contains(Input.GetTouch(0).position))
				{
					if(zoomRect.Contains(Input.GetTouch(1).position))
					{
				    	curDist=Input.GetTouch(0).position-Input.GetTouch(1).position; //current distance between finger touches
				    	prevDist=((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition)-(Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition)); //difference in previous locations using delta positions
				    	touchDelta=curDist.magnitude - prevDist.magnitude;
						
						// touchDelta is the frame's change in finger spacing: with a variance of
						// 5, a shrink of 4 pixels or more widens the view and a growth over 6
						// narrows it, for example from 60 to 56 at speed 4.
						if( (touchDelta+varianceInDistances) <= 1)
					    {
							selectedCamera.fieldOfView = Mathf.Clamp(selectedCamera.fieldOfView + 1 * speed , 15f, curFieldOfView);
					    }
					    if( ((touchDelta - varianceInDistances) > 1))
					    {
							selectedCamera.fieldOfView = Mathf.Clamp(selectedCamera.fieldOfView - 1 * speed , 15f, curFieldOfView);
					    }
					}
				}
		    }
		}
	}
}
