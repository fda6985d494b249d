/*
 * Bundles a direction vector and an animation-curve ID into one argument object.
 */
using UnityEngine;


public class BSStateKnockdownArgs   {

	public Vector3 dir;
	public int aniCurveID;
	
	public BSStateKnockdownArgs(Vector3 dir,int aniCurveID){
		this.dir = dir;
		this.aniCurveID = aniCurveID;
	}
}
