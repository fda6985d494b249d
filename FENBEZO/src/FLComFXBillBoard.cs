/*
 * Keeps an object turned toward the main camera every frame, either fully or only around the
 * vertical axis, and then adds a fixed extra rotation. Start caches the camera transform, and
 * Update copies its position into cameraPos before calling the method for the chosen
 * billboardType.
 */
using UnityEngine;

/// <summary>
/// Bill board.
/// 빌보드
/// </summary>
[AddComponentMenu("SolriRel/FX/BillBoard")]
public class FLComFXBillBoard : MonoBehaviour 
{
	public enum BillBoardType
	{		
		/// <summary>
		/// Look point look at the camera.
		/// 카메라를 향해 본다.		
		/// </summary>
		EBT_NORMAL,				
		
		/// <summary>
		/// Look point look at the camera, but he look at direction just Vertical.
		/// 카메라를 향해 보긴 보지만, 바라보는 방향은 수직 방향이다.
		/// </summary>
		EBT_VERTICAL,		
	}
	
	/// <summary>
	/// The billboard type.
	/// 빌보드 타입.
	/// </summary>
	public BillBoardType		billboardType;	// Bill board type	 
	
	/// <summary>
	/// The target camera.
	/// 타겟 카메라.
	/// </summary>
	private Transform			targetCamera;	// Target camera
	
	/// <summary>
	/// Additive rotation of object.
	/// 오브젝트의 추가 회전값.
	/// </summary>
	public Vector3				additiveRotation = Vector3.zero;		// Additive Rotation
	
	// private variables
	private Vector3  cameraPos = Vector3.zero;        // Camera position
	
	/// <summary>
	/// Raises the start event.
	/// </summary>
	void Start()
	{
		// Camera.main must exist here; without one this line throws, targetCamera stays null, and
		// Update then returns at once.
		targetCamera = Camera.main.transform;
			
		transform.LookAt( targetCamera );
	}
				
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update()
	{
		if( !targetCamera )
			return;
		
		UpdateViewSceneCamera();
		
		cameraPos = targetCamera.position;
			
		switch( billboardType )
		{
		case BillBoardType.EBT_NORMAL:
			BillBoardNormal();
			break;
			
		case BillBoardType.EBT_VERTICAL:
			BillBoardVertical();
			break;			
		}
		
		if( additiveRotation != Vector3.zero )
		{
			// LookAt resets the rotation every frame, so this acts as a fixed offset from the
			// facing direction and does not build up into a spin.
			this.transform.Rotate( additiveRotation );
		}	
	}
	
	/// <summary>
	/// Bills the board normal.
	/// </summary>
	void BillBoardNormal()
	{
		transform.LookAt( cameraPos );
	}
	
	/// <summary>
	/// Bills the board vertical.
	/// </summary>
	void BillBoardVertical()
	{
		Vector3 look = targetCamera.transform.position - transform.position;		
		look.x = 0f;
		look.z = 0f;		
		
		// Only the height difference is subtracted, so the target is the camera's x and z at the
		// object's own height. For example, an object at (0,0,0) and a camera at (3,5,4) give the
		// target (3,0,4), and the object turns only around its vertical axis.
		transform.LookAt( targetCamera.transform.position - look );
	}
	
	/// <summary>
	/// Updates the view scene camera status.
	/// </summary>
	void UpdateViewSceneCamera()
	{
	}
}
