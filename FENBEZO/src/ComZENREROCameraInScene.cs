/*
 * Disables this object's camera, hands it to the app camera list when one exists, then removes
 * this component.
 */
using UnityEngine;

[AddComponentMenu("BS/Camera/ComZENREROCameraInScene")]
public class ComZENREROCameraInScene : MonoBehaviour
{
	void Awake()
	{
		if( camera != null )
		{
			camera.enabled = false;
			if ( ComNGCApp.root != null ) ComNGCApp.root.CameraList.AddCamera( camera, true );
			Destroy( this ); 
		}	
	}

}
