/*
 * Holds a direction vector and an animation-curve ID, both set by its constructor, in public
 * fields.
 */
using UnityEngine;

/* BSStateDieToUseAnicurve参数类*/
public class BSStateDieToUseAnicurveArgs {
	public Vector3 dir;
	public int aniCurveID;
	
	public BSStateDieToUseAnicurveArgs(Vector3 dir,int aniCurveID){
		this.dir=dir;
		this.aniCurveID=aniCurveID;
	} 
}
