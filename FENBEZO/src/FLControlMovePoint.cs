/*
 * Turns touches in a bottom-left screen region into a virtual stick. The first touch that begins
 * inside the region sets the center, that finger's later touches set the move position, and its
 * end restores the default center. Call Initialize first, then UpdateTouch every frame.
 * UpdateTouch also moves the GUI object and FLControlCenterObj.root.
 */
using UnityEngine;
using System;


public class FLControlMovePoint
{	
	public Vector2 areaRateBaseLeftBottom = Vector2.zero;	// 화면의 왼쪽부터 0~1, 하단부터 0~1
	public Vector2 defaultCenterPosRate = Vector2.zero;
	
	private Vector2 screenSize = Vector2.zero;
	
	private Vector2 defaultCenterPoint = Vector2.zero;
	private Vector2 curCenterPoint = Vector2.zero;
	private Vector2 movePosition = Vector2.zero;	// 현재 움직인 위치
	private Rect areaRect;
	/// <summary>
	/// A value of -1 means no finger owns the stick. While a finger owns it, any new touch that
	/// begins is ignored.
	/// </summary>
	private int fingerId = -1;
	private bool isMove = false;
	
	public Vector2 MovePosition
	{
		get { return movePosition; }
	}

	public bool IsMove
	{
		get { return isMove; }
	}

	private GameObject guiObj;
	private GameObject uiCamera;
	
	public void Initialize( Vector2 areaRateBaseLeftBottom, Vector2 defaultCenterPosRate, GameObject guiObj, Action callbackNoInput )
	{	
		this.areaRateBaseLeftBottom = areaRateBaseLeftBottom;
		this.defaultCenterPosRate = defaultCenterPosRate;
		this.guiObj = guiObj;
	
		screenSize.x = Screen.width;
		screenSize.y = Screen.height;
	
		// The region starts at the bottom-left pixel. Rates of (0.5,1) on a 1280x720 screen give a
		// 640x720 rect covering the left half.
		areaRect = new Rect( 0, 0, (screenSize.x * areaRateBaseLeftBottom.x), (screenSize.y * areaRateBaseLeftBottom.y) );
					
		defaultCenterPoint = new Vector2( (screenSize.x * defaultCenterPosRate.x), (screenSize.y * defaultCenterPosRate.y) );
		curCenterPoint = defaultCenterPoint;
		
		uiCamera = GameObject.FindGameObjectWithTag(DefineSystem.TAG_UI_Camera);
		m_IsExistInput = false;
		m_CallbackNoInput = callbackNoInput;
	}//end func Initialize
	
	public Vector2 GetDirection( Vector2 inputPosition )
	{
		// This is measured from the touch-down point while a finger holds the stick, and from the
		// default center otherwise. The result has unit length, or is zero when the input equals
		// the center.
		Vector2 direction = inputPosition - curCenterPoint;
		direction.Normalize();
		
		return direction;
	}//end func GetDirection
	
	public bool IsContain( Vector2 inputPosition )
	{
		return areaRect.Contains( inputPosition );
	}
	
	private bool m_IsExistInput;
	private Action m_CallbackNoInput;
	
	
	public void UpdateTouch()
	{
		if( TutorialMgr.Instance.IsReadyMgr )
		{
			if( TutorialMgr.Instance.ScreenLock ) return;
		}
		
		// This is reset each frame, so IsMove is true only on frames where the owning finger
		// reports a phase that has not ended.
		isMove = false;
		
		// The callback fires only on the first frame with no touches, because the flag stays false
		// until a touch appears again.
		if( Input.touches.Length <= 0 )
			if( m_IsExistInput )
			{
				m_IsExistInput = false;
				m_CallbackNoInput();
			}
		
		foreach( Touch touch in Input.touches )
		{
			m_IsExistInput = true;
			
			if( touch.phase == TouchPhase.Began && fingerId == -1 && IsContain(touch.position) )
			{
				fingerId = touch.fingerId;
				curCenterPoint = touch.position;
				
				SetPositionToObj( curCenterPoint );
				
				if( FLControlCenterObj.root != null )
				{
					FLControlCenterObj.root.setStandardPoint( curCenterPoint );
				}
			}
			else if( touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && touch.fingerId == fingerId )
			{
				movePosition = touch.position;
				isMove = true;
				
				if( FLControlCenterObj.root != null )
				{
					FLControlCenterObj.root.setMovedPoint( movePosition );
				}
			}
			else if( ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) && touch.fingerId == fingerId )
			{
				curCenterPoint = defaultCenterPoint;
				SetPositionToObj( curCenterPoint );
				fingerId = -1;
				
				if( FLControlCenterObj.root != null )
				{
					FLControlCenterObj.root.releaseStandardPointAndMovedPoint();	
				}
			}
		}//end foreach
	}//end func UpdateTouch
	
	public void ResetDefaultValue()
	{
		isMove = false;
		fingerId = -1;
		movePosition = Vector2.zero;
		if( FLControlCenterObj.root != null )
		{
			FLControlCenterObj.root.releaseStandardPointAndMovedPoint();
		}
		SetPositionToObj( defaultCenterPoint );
	}
	
	private void SetPositionToObj( Vector3 poistion )
	{
		if( guiObj != null )
		{
			// This projects the screen point onto the UI camera's near plane and then flattens z
			// to 0.
			Vector3 v3 = uiCamera.camera.ScreenToWorldPoint( new Vector3(poistion.x,poistion.y,uiCamera.camera.nearClipPlane) );

			guiObj.transform.position = new Vector3( v3.x, v3.y, 0 );
		}
	}
}
