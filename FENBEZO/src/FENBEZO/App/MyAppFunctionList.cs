using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO.App {
	// ==============================================
	// MyApplication Function List
	public sealed class MyAppFunctionList {
		// ------------------------------
		// 화면상에 FPS를 출력한다. 
		public bool isViewFPS = false;
		public Vector3 viewFPSPos = new Vector3(0,0,0);

		// ------------------------------
		// 게임 틱 사용 여부 
		public bool isUseGameTick = false;
		public bool isGetCommandValue = true;

		// ------------------------------
		// web에서만 mouse를 실행창 안에서만 사용되도록 lock 할것인가 ?
		public bool isUseMouseLockInWeb = true;

		// ------------------------------
		// web에서 close 버튼 클릭시에 jscript call back을 통하도록 할것인가
		public bool isUseWebCloseUsingExternalCall = true;

		// ------------------------------
		// Game Tick Time / sec
		// 이 시간은 적당히 설정하면 됨 
		public float gameTickTime = 0.2f;

		// ------------------------------
		// Unity 제공 GUI class를 이용하는가 
		public bool isUseUnityGUI = true;
	}
}
