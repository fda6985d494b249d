/*
 * Bundles a direction vector and an animation-curve ID into one argument object.
 */
using UnityEngine;

/* BSStateHitUp  参数类*/
public class BSStateHitUpArgs{
	public Vector3 dir;
	public int aniCurveID;

	public BSStateHitUpArgs(Vector3 dir,int aniCurveID){
		this.dir=dir;
		this.aniCurveID=aniCurveID;
	}
}
