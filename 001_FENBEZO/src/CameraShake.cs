using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour
{
	public bool		shakeNow;
	public float	shakeTime;
	public float	shakeDist;


	public bool		isRevertPos;
	private	Vector3	neutralPos;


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

		if( isRevertPos )
		{
			neutralPos = transform.position;
		}//end if

		while( Time.time < startTime + shakeTime )
		{
			if( isRevertPos )
			{
				transform.position = neutralPos + ( Random.insideUnitSphere * shakeDistance * Time.timeScale );
			}//end if
			else
			{
				transform.position = transform.position + ( Random.insideUnitSphere * shakeDistance * Time.timeScale );
			}//end else
			yield return null;
		}//end while

		if( isRevertPos )
		{
			transform.position = neutralPos;
		}//end if
	}//end func Shake
}//end class CameraShake
