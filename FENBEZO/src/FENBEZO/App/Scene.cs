/*
 * Abstract base for an application scene, identified by a uid. It holds the application component
 * and, once a SceneMgr adds it, that manager. Subclasses supply initialization, per-frame update,
 * start and termination; GUI drawing, game ticks and event registration are optional overrides.
 */
using UnityEngine;

namespace FENBEZO.App {
	public abstract class Scene {
		private bool isInit = false;
		private int uid = 0;
		protected ComMyApplication comApp;
		
		protected SceneMgr mySceneMgr = null;

		public Scene(int uid, ComMyApplication comApp) {
			this.comApp = comApp;
			this.uid = uid;
		}

		// 초기화 
		protected abstract bool OnInit();

		// 초기화 이후에 Event를 재등록할 경우 
		protected virtual void RegisterEventMsg() { }

		// 주기적 
		public abstract void Update();
		public virtual void DrawUnityGUI() { }

		// 종료
		public abstract void Terminate();

		// 초기화하고 update를 시키기 전에 다시 초기화 필욯 
		public abstract void Start();

        // 게임틱.
        public virtual void OnGameTick(float tapTickTime) { }
		

		/*
		 * External Call Function
		 */
		public int UID {
			get { return this.uid; }
		}
		
		public SceneMgr MySceneMgr {
			get { return this.mySceneMgr; }
			set { this.mySceneMgr = value; }
		}
		
		
		/// <summary>
		/// OnInit runs on each call until it first succeeds and is skipped after that, but
		/// RegisterEventMsg runs on every successful call.
		/// </summary>
		public bool Init() {
			if(!this.isInit) {
				if(!OnInit()) {
					this.isInit = false;
					return false;
				}
				
				this.isInit = true;
			}
			
			RegisterEventMsg();
			return true;
		}
	}
}
