/*
 * Argument object bundling a direction, a center point, an animation-curve ID and four motion
 * values, all copied unchanged from the constructor into public fields.
 */
using UnityEngine;


public class BSStateBePulledArgs  {

	public Vector3 dir;
	public Vector3 cen;

	public int aniCurveID;

	public float velocity;//速度
	public float acceleration;//加速度
	public float moveTime;//持续时间
	public float limitDistance;//限制距离

	public BSStateBePulledArgs(Vector3 dir,Vector3 cen,int aniCurveID,
			float velocity, float acceleration, float moveTime, float limitDistance){
		this.dir=dir;
		this.cen=cen;
		this.aniCurveID=aniCurveID;
		this.velocity=velocity;
		this.acceleration=acceleration;
		this.moveTime=moveTime;
		this.limitDistance=limitDistance;
	}
}
