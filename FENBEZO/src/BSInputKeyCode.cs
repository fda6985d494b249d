/*
 * Holds serializable key bindings for the keyboard and for three joystick models, and picks the
 * current joystick set from the first joystick name Unity reports. JoystickData stays null until
 * SetJoystickData runs.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BSInputKeyboardData
{
	// 기본 특수 키 설정
	public KeyCode menu;
	public KeyCode awake;
	public KeyCode[] buttons = new KeyCode[6];
}

[System.Serializable]
public class BSInputJoystickData
{
	// 기본 특수 키 설정
	public KeyCode menu;
	public KeyCode awake;
	public KeyCode submit;
	public KeyCode cancel;
	public KeyCode[] buttons = new KeyCode[6];
}

[System.Serializable]
public class BSInputData
{
	public BSInputKeyboardData keyboardData; // 키 보드 입력 설정

	// 조이스틱 모델별 입력 설정
	public BSInputJoystickData xBoxControlData;
	public BSInputJoystickData ps3ControlData;
	public BSInputJoystickData projectShieldControlData;

	// 현재 조이스틱 데이터
	private BSInputJoystickData joystickData;
	
	public BSInputJoystickData JoystickData{
		get{ return joystickData; }
	}
	
	public BSInputJoystickData SetJoystickData(){
		
		string[] joystickNames = Input.GetJoystickNames(); // 조이스틱 종류 알아본다.
		
		// Xbox bindings are the default when no joystick is connected or no name check below
		// matches.
		joystickData = xBoxControlData;
		if( joystickNames.Length > 0 ){
			string firstJoystick = joystickNames[0];
			// Only the first reported name is tested, by a case-sensitive substring match.
			if( firstJoystick.Contains( "XBOX" ) ){
				joystickData = xBoxControlData;
			}else if( firstJoystick.Contains( "XBOX" ) ){
				joystickData = ps3ControlData;
			}else if( firstJoystick.Contains( "XBOX" ) ){
				joystickData = projectShieldControlData;
			}
		}
		
		return joystickData;
	}
}
