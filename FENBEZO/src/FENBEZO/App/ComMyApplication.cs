using UnityEngine;
using FENBEZO.Core;

namespace FENBEZO.App {
	// ==============================================
	// 앱 루트 컴포넌트: SceneMgr 를 만들고 매 프레임 / GUI / 게임틱을 현재 씬에 넘긴다.
	public class ComMyApplication : MonoBehaviour {
		protected MyAppFunctionList functionList = new MyAppFunctionList();
		protected SceneMgr sceneMgr = null;

		// ------------------------------
		public SceneMgr MySceneMgr {
			get {return sceneMgr;}
		}
		public MyAppFunctionList FunctionList {
			get {return functionList;}
		}

		// 씬 등록 등 (상속 받아서)
		protected virtual bool OnInit() { return true; }

		void Awake() {
			DontDestroyOnLoad(this.gameObject);

			sceneMgr = new SceneMgr(this);
			sceneMgr.Init();

			if(functionList.isUseGameTick) {
				ComMyTick tick = gameObject.AddComponent<ComMyTick>();
				tick.Init(sceneMgr.OnGameTick, functionList.gameTickTime);
			}

			if(!OnInit())
				Terminate();
		}

		void Update() {
			if(sceneMgr != null)
				sceneMgr.Update();
		}

		void OnGUI() {
			if(sceneMgr != null && functionList.isUseUnityGUI)
				sceneMgr.DrawUnityGUI();
		}

		void OnApplicationQuit() {
			Terminate();
		}

		public void Terminate() {
			if(sceneMgr != null) {
				sceneMgr.Terminate();
				sceneMgr = null;
			}
		}
	}
}
