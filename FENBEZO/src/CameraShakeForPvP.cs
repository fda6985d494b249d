using UnityEngine;
using System.Collections;

public class CameraShakeForPvP : MonoBehaviour
{
	public bool		shakeNow;
	public float	shakeTime;
	public float	shakeDist;
	public Vector3	neutralPos;


	void Start ()
	{
	}//end func Start


	void Update ()
	{
		if( shakeNow )
		{
			shakeNow = false;
			StartCoroutine( Shake( shakeTime, shakeDist ) );
		}//end if
	}//end func Update


	IEnumerator Shake( float shakeTime, float shakeDistance )
	{
		float startTime = Time.time;

		while( Time.time < startTime + shakeTime )
		{
			transform.position = neutralPos + ( Random.insideUnitSphere * shakeDistance * Time.timeScale );
			yield return null;
		}//end while

		transform.position = neutralPos;
	}//end func Shake
}//end class CameraShakeForPvP
