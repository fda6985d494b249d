/*
 * MonoBehaviour holding a public nmaxCount field; its Start and Update do nothing.
 */
using UnityEngine;

public class ScrollViewTmp : MonoBehaviour 
{
    public int nmaxCount;

	//--------------------------------------------------
	void Start () 
	{
	}
	
	//--------------------------------------------------
	void Update () 
	{}
}
