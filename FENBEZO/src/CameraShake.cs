using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour
{
	public bool		shakeNow;
	public float	shakeTime;
	public float	shakeDist;


	public bool		isRevertPos;
	private	Vector3	neutralPos;
	private	int		activeShakes;


	void Start ()
	{
	}//end func Start


	void OnDisable ()
	{
		activeShakes = 0;
	}//end func OnDisable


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

		if( isRevertPos && activeShakes == 0 )
		{
			neutralPos = transform.position;
		}//end if
		activeShakes++;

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

		activeShakes--;

		if( isRevertPos )
		{
			transform.position = neutralPos;
		}//end if
	}//end func Shake
}//end class CameraShake
