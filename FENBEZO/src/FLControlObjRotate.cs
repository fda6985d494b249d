/*
 * Rotates a target object, and optionally a stand, around the y axis. In FREE_ROTATE, horizontal
 * touch drags inside a screen rectangle turn it directly. In SNAP_ROTATE, LeftSnapTurn and
 * RightSnapTurn set a target angle, and UpdateRotate moves toward it each frame, firing the start
 * and end callbacks. The rectangle comes from the ViewportBindingData entry whose strSetting
 * matches viewportSetting. That entry is applied through setCharModelCamera or the viewportChange
 * flag, and applying it also resets the rotation. Update follows one touching finger at a time by
 * fingerId.
 */
using UnityEngine;

/// <summary>
/// 오브젝트 회전관련 스크립트
/// 오브젝트를 좌우로 드래그하면 그 방향에 맞춰 오브젝트가 회전한다.
/// 회전방식은 2가지 방식이 있다(스냅 방식 , 프리로테이션).
/// 오브젝트 댐핑은 가속도붙은 회전방식에서 제어량으로 사용 된다.
/// 해상도는 좌표계를 기준으로 area비율을 구하기 때문에 오브젝트가 회전할 수 있는 영역을 정하기 쉽다.
/// </summary>
public class FLControlObjRotate : MonoBehaviour
{
	/// <summary>
	/// Set to the instance in Awake.
	/// </summary>
	public static FLControlObjRotate root = null;
	public GUITexture testGuiTexture = null;			// gui테스트를 위한객체 ( 좌표 설정이 잘되었는지 테스트 하기위한 객체)	
	public Vector2 curPickPos = new Vector2();
	public bool isTestView = false;												// 테스트 뷰 표시
	public GameObject rotateGameObject = null;									// 회전 시킬 객체
	public GameObject rotateStand = null;										//  스탠드를 회전해야할 경우
	public enum ROTATE_TYPE { FREE_ROTATE , SNAP_ROTATE }						// 회전 타입 ....
	public ROTATE_TYPE rotateType = ROTATE_TYPE.FREE_ROTATE;					// 회전 타입 ....
	public float rotateSnapAngle=90;		// 스냅 회전 각도
	/// <summary>
	/// Y angle in degrees currently applied in snap mode; it moves toward targetSnapAngle.
	/// </summary>
	private float accumSnapAngle=0.0f;		// 현재 스냅각도
	private float targetSnapAngle = 0.0f;   // 목표 스냅각도
	public enum DIR { NONE = 0, LEFT = 1, RIGHT = 2 }	// 방향
	/// <summary>
	/// Direction of the snap turn in progress. A new snap turn is accepted only while this is NONE.
	/// </summary>
	private DIR rotateDir = DIR.NONE;													  // 현재방향 (인풋이 들어왔을때 ( 왼쪽오른쪽) ) , 스냅각도 적용 중일때 (왼쪽오른쪽)

	/// <summary>
	/// In free mode, degrees per pixel of drag; in snap mode, degrees per second.
	/// </summary>
	public float rotateDamping = 200.0f;			// 회전 속도관련 댐핑 (타입은 각기 다름)
	/// <summary>
	/// The horizontal drag in pixels must be larger than this before anything turns.
	/// </summary>
	public float restrictDist = 0.0f;				// 터치입력시 제한거리(이 범위 이하는 입력 무시)

	/// <summary>
	/// Pixel rectangle in which a touch may begin; set by SetRect.
	/// </summary>
	private Rect areaRect = new Rect();												// 인식 범위
	/// <summary>
	/// Normalized sub-rectangle of the bound camera's viewport.
	/// </summary>
	private Rect areaSize = new Rect();												// 인식 범위
	private DIR curDir = DIR.NONE;													// 현재 진행 방향

	public Vector3 resetAngle = Vector3.zero;										// 초기 상태로 돌리기위한 회전값
	private Vector2 screenSize = Vector2.zero;										// 스크린 사이즈
	private Vector2 pickOrChangeDirPos = Vector2.zero;								// 처음 인식 위치
	private Vector2 prePos = Vector2.zero;											// 이전 비교 위치
	/// <summary>
	/// -1 means no finger is being tracked.
	/// </summary>
	private int fingerId = -1;														// 터치 아이디


	private bool enableRotate = false;												// 회전 가능 유무
	private bool isFirstRot = false;												// 최초 회전유무

	public bool EnableRotate
	{		
		get	{ return enableRotate; }
		set { curDir = DIR.NONE; enableRotate = value; }
	}		

	private void Awake()
	{		
		enableRotate = true;
		root = this;
	}

	private void SetRect(ViewportBindingData data)
	{				
		Rect bindCamera = data.bindingCamera.rect;
		areaSize = data.areaSize;

		screenSize.x = Screen.width;
		screenSize.y = Screen.height;

		// areaSize가 입력되지 않았을경우  ( 원래 카메라 사이즈로 입력 받도록 셋팅 )
		if(areaSize == new Rect(0, 0, 0, 0))
		{
			areaSize = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
		}
		
		float resultX = bindCamera.x * screenSize.x;
		float resultY = bindCamera.y * screenSize.y;
		float resultWidth = bindCamera.width * screenSize.x;
		float resultHeight = bindCamera.height * screenSize.y;

		// On a 1000x500 screen with camera rect (0.5,0,0.5,1) and areaSize (0,0.2,1,0.6), the rect
		// is (500,100,500,300).
		areaRect = new Rect(resultX + (resultWidth * areaSize.x), resultY + (resultHeight * areaSize.y), resultWidth * areaSize.width, resultHeight * areaSize.height );
	}

	public enum RESULT_CHANGE_DIR { STOP = 0 , CHANGE = 1 , SAME = 2};

	private RESULT_CHANGE_DIR IsChangeDir(Vector2 curPos)
	{		
		Vector2 dist = curPos - prePos;
		DIR mDir = DIR.NONE;

		if (dist.x > 0)
		{
			mDir = DIR.RIGHT;
		}
		else if (dist.x < 0)
		{
			mDir = DIR.LEFT;
		}
	
		
		if (mDir == DIR.NONE)
		{
			curDir = DIR.NONE;
			return RESULT_CHANGE_DIR.STOP;
		}
		
		if (curDir != mDir )
		{
			curDir = mDir;
			return RESULT_CHANGE_DIR.CHANGE;
		}

		return RESULT_CHANGE_DIR.SAME;
	}

	/// <summary>
	/// The sign of x alone decides the direction; zero gives NONE.
	/// </summary>
	private DIR GetDir(Vector2 dist)
	{
		if (dist.x > 0)
		{
			return DIR.RIGHT;
		}
		else if (dist.x < 0)
		{
			return DIR.LEFT;
		}
		
		return DIR.NONE;
	}

	/// <summary>
	/// Expects screen pixel coordinates, the same space as Touch.position.
	/// </summary>
	public bool IsContain(Vector2 inputPosition )
	{
		return areaRect.Contains(inputPosition);
	}
	public void LeftSnapTurn(int count)
	{
		if (rotateType != ROTATE_TYPE.SNAP_ROTATE)
			return;
		// Snap turns requested this way are ignored while touch input is on.
		if(isTouch == true)
			return;
		// A one-pixel leftward offset makes SetSnapRotate pick LEFT. This passes only if
		// restrictDist is below 1.
		SetSnapRotate(new Vector2(-1, 0),count);
	}
	public void RightSnapTurn(int count)
	{
		if (rotateType != ROTATE_TYPE.SNAP_ROTATE)
			return;
		if(isTouch == true)
			return;
		SetSnapRotate(new Vector2(1, 0),count);
	}
	private bool SetRotate(Vector2 dist )
	{		

		// Only the x distance is tested, but the turn uses the full length. With rotateDamping 2,
		// a drag of (-3,4) has magnitude 5 and turns +10 degrees.
		if (restrictDist < Mathf.Abs(dist.x))
		{
			curDir = GetDir(dist);

			if (rotateType == ROTATE_TYPE.FREE_ROTATE)
			{			
				if (curDir == DIR.LEFT)
				{
					rotateGameObject.transform.Rotate(new Vector3(0, dist.magnitude * rotateDamping, 0));	
					if (rotateStand != null)
						rotateStand.transform.Rotate(new Vector3(0, dist.magnitude * rotateDamping, 0));	
				}
				else if (curDir == DIR.RIGHT)
				{
					rotateGameObject.transform.Rotate(new Vector3(0, -(dist.magnitude * rotateDamping), 0));
					if (rotateStand != null)
						rotateStand.transform.Rotate(new Vector3(0, -(dist.magnitude * rotateDamping), 0));
				}
			}
						
			return true;
		}

		return false;
	}
	public delegate void DelegateRotateFunc();
	public DelegateRotateFunc startLeftRotateFunc = null;
	public DelegateRotateFunc startRightRotateFunc = null;
	public DelegateRotateFunc endLeftRotateFunc = null;
	public DelegateRotateFunc endRightRotateFunc = null;
	private bool SetSnapRotate(Vector2 dist,int count)
	{		
		if (restrictDist < Mathf.Abs(dist.x))
		{
			curDir = GetDir(dist);
		
			// Returns true even when a snap turn already running makes it ignore this request.
			if( rotateType == ROTATE_TYPE.SNAP_ROTATE &&  rotateDir == DIR.NONE)
			{
				
				if (curDir == DIR.LEFT)
				{					
					// With rotateSnapAngle 90 and count 2, the target grows by 180 degrees.
					targetSnapAngle += rotateSnapAngle * count;	
					rotateDir = DIR.LEFT;
					if( startLeftRotateFunc != null)
						startLeftRotateFunc();

				}
				else if (curDir == DIR.RIGHT)
				{					
					targetSnapAngle -= rotateSnapAngle * count;	
					rotateDir = DIR.RIGHT;
					if( startRightRotateFunc != null)
						startRightRotateFunc();
				}
			}

			return true;
		}
				
		return false;
	}

	private void UpdateRotate()
	{
		if (rotateType == ROTATE_TYPE.SNAP_ROTATE )
		{
			float calcDeltaTime = Time.deltaTime * rotateDamping;
			bool rotation = false;
			if( rotateDir == DIR.LEFT)
			{
				// Reaching or passing the target clamps to it, fires the end callback and clears
				// rotateDir. From 80 toward 90 in steps of 15, the angle shows 95 for one frame
				// before it is clamped to 90.
				if(accumSnapAngle >= targetSnapAngle)
				{
					accumSnapAngle = targetSnapAngle;
					if( endLeftRotateFunc != null)
						endLeftRotateFunc();
					rotateDir = DIR.NONE;
					rotation = true;
				}
				else
				{
					accumSnapAngle += calcDeltaTime;
					rotation = true;
				}
			}
			else if( rotateDir == DIR.RIGHT)
			{
				if(accumSnapAngle <= targetSnapAngle)
				{
					accumSnapAngle = targetSnapAngle;
					if( endRightRotateFunc != null)
						endRightRotateFunc();
					rotateDir = DIR.NONE;
					rotation = true;
				}
				else
				{
					accumSnapAngle -= calcDeltaTime;
					rotation = true;
				}
			}

			if(rotation == true)
			{
				// Writes world angles absolutely, so x and z are forced to zero.
				rotateGameObject.transform.eulerAngles = new Vector3(0, accumSnapAngle, 0);
				if (rotateStand != null)
					rotateStand.transform.eulerAngles = new Vector3(0, accumSnapAngle, 0);
			}
		}
	}

	/// <summary>
	/// True turns on touch dragging and blocks LeftSnapTurn and RightSnapTurn.
	/// </summary>
	public bool isTouch = true;
	void Update()
	{
		// 변경될 카메라
		if (viewportChange == true)
		{
			// The flag is cleared before the settings are applied, so a change is applied once.
			viewportChange = false;
			setCharModelCamera(viewportSetting);
		}

		if ( enableRotate == false || rotateGameObject == null )
			return;		

		if(isTouch == true)
		{
			foreach(Touch input in Input.touches)
			{

				// A new finger is taken only if no finger is being tracked and it starts inside
				// areaRect.
				if(input.phase == TouchPhase.Began && fingerId == -1 && IsContain(input.position) == true)
				{
					pickOrChangeDirPos = input.position;
					curDir = DIR.NONE;
					fingerId = input.fingerId;
					isFirstRot = true;
				}
				else  if (input.phase != TouchPhase.Ended && input.phase != TouchPhase.Canceled && input.fingerId == fingerId)
				{
					Vector2 curPos = new Vector2();
					
					curPos = input.position;
					if(isFirstRot)
					{						
						// Until the first turn, the distance is measured from the touch start.
						// After that it is measured from prePos, which changes only when a turn
						// happens, so small moves add up.
						Vector2 dist = curPos - pickOrChangeDirPos;

						// 명령 수행
						if (SetRotate(dist) == true)
						{							
							prePos = curPos;
							isFirstRot = false;
						}
					}
					else
					{
						Vector2 dist = curPos - prePos;
						if (SetRotate(dist) == true)
						{						
							prePos = curPos;
						}
					}
				}
				else if ((input.phase == TouchPhase.Ended || input.phase == TouchPhase.Canceled) && input.fingerId == fingerId)
				{
					// Letting go frees the slot for the next touch.
					fingerId = -1;
				}
			}
		}

		// Runs every frame, so a snap turn keeps moving without input.
		UpdateRotate();
	}

	void OnGUI()
	{
	}

	#region TEMP_FUNCTION

	public ViewportBindingData[] viewportData;
	public string viewportSetting = "";
	public bool viewportChange = false;
	public bool viewportDrawRect = false;

	public void setCharModelCamera(string setting)
	{
		viewportSetting = setting;
		
		changeCharViewData();
	}
	
	private void setActiveFalseBGPanel()
	{	
		for (int i = 0; i < viewportData.Length; ++i)
		{
			ViewportBindingData data = viewportData[i];
			if (data == null)
				continue;
			
			if (data.bindingGameObject != null)
			{
				data.bindingGameObject.SetActive(false);
			}
		}
	}
	
	private void changeCharViewData()
	{
		if (viewportData == null)
			return;
		
		if (viewportData.Length == 0)
			return;
		
		bool isSetByOldData = false;
		
		for (int i = 0; i < viewportData.Length; ++i)
		{
			ViewportBindingData data = viewportData[i];
			if (data == null)
				continue;
									
			// The matching entry's camera and object are activated and all others deactivated. If
			// several entries match, the last one's SetRect holds.
			if (viewportSetting.Equals(data.strSetting))
			{
				data.bindingCamera.gameObject.SetActive(true);
				
				if (data.bindingGameObject != null)
				{
					data.bindingGameObject.SetActive(true);
				}
				else
				{
					isSetByOldData = true;
				}
				
				//미리셋팅해서 사용
				SetRect(data);
				
			}
			else
			{
				data.bindingCamera.gameObject.SetActive(false);
				
				if (data.bindingGameObject != null)
				{
					data.bindingGameObject.SetActive(false);
				}
			}				
		}
		
		// A matching entry without its own object leads here, which deactivates every entry's
		// bindingGameObject.
		if (isSetByOldData == true)
		{
			setActiveFalseBGPanel();
		}
		
		resetCharModelRotate();
	}	

	public void resetCharModelRotate()
	{
		if (rotateGameObject != null)
		{
			rotateGameObject.transform.localEulerAngles = resetAngle;
		}
		if (rotateStand != null)
		{
			rotateStand.transform.localEulerAngles = resetAngle;
		}
		// Keeps the snap angles in line with the reset, so the next snap turn starts from
		// resetAngle.y.
		accumSnapAngle = resetAngle.y;
		targetSnapAngle = resetAngle.y;
	}

	public void resetCharModelCamera()
	{
		// Selects the entry whose strSetting is "Main".
		setCharModelCamera("Main");
	}
	
	#endregion

	public void OnOff(bool bOn)
	{
		this.gameObject.SetActive(bOn);
	}
}
