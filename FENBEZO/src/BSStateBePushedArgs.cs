/*
 * Bundles a direction vector and an animation-curve ID into one argument object.
 */
using UnityEngine;


public class BSStateBePushedArgs  {

	public Vector3 dir;
	public int aniCurveID;

	public BSStateBePushedArgs(Vector3 dir,int aniCurveID){
		this.dir=dir;
		this.aniCurveID=aniCurveID;
	}
}
