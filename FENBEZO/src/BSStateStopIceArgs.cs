/*
 * Argument object that picks a stop variant from TYPE, with a time value and an optional color.
 */
using UnityEngine;


public class BSStateStopIceArgs  {

	public enum TYPE{
		STOP_TIME=0,
		STOP_TIME_COLOR,
		STOP_ICE_TIME,
		STOP_BLOOD_TIME,
	};

	public BSStateStopIceArgs.TYPE type;
	public float time; // < 0 时使用默认时间或不使用
	public Color color;

	/// <summary>
	/// Color keeps default(Color), with all components zero, unless the three-argument constructor
	/// is used.
	/// </summary>
	public BSStateStopIceArgs(BSStateStopIceArgs.TYPE type,
	                              float time){
		this.type = type;
		this.time = time;
	}

	/// <summary>
	/// Time is set to 0 here, not to a negative value.
	/// </summary>
	public BSStateStopIceArgs(BSStateStopIceArgs.TYPE type){
		this.type = type;
		this.time = 0;
	}

	public BSStateStopIceArgs(BSStateStopIceArgs.TYPE type,
	                              float time,Color color){
		this.type = type;
		this.time = time;
		this.color = color;
	}
}
