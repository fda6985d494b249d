/*
 * Stores its own GameObject in static go during Awake; the last Awake wins.
 */
using UnityEngine;

public class FLComTopRoot : MonoBehaviour
{
	public static GameObject go;
	private	bool	call;

	void Awake()
	{
		go	=	this.gameObject;
	}
}
