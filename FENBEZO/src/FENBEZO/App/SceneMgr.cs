/*
 * Holds scenes keyed by uid and forwards GUI drawing, updates and game ticks to one current scene,
 * doing nothing while none is set. Adding a scene can make it current and links it back to this
 * manager. Deleting a scene terminates it and clears the current scene if it was that one.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FENBEZO.App {
	public class SceneMgr {
		private ComMyApplication comApp = null;
		private Scene curScene = null;
		
		private Dictionary<int, Scene> sceneTable = new Dictionary<int, Scene>();

		/*
		 * Constructor
		 */
		public SceneMgr(ComMyApplication comApp) {
			this.comApp = comApp;
		}
		
		// ------------------------------
		public ComMyApplication ComApp {
			get {return comApp;}
		}
		public Scene CurScene {
			get {return curScene;}
		}
		
		
		public void Init() { }

		public void DrawUnityGUI() {
			if(curScene != null)
				curScene.DrawUnityGUI();
		}

		public void Update() {
			if(curScene != null)
				curScene.Update();
		}

        public void OnGameTick(float tapTickTime) {
            if (curScene != null)
                curScene.OnGameTick(tapTickTime);
        }
    
        public void Terminate() {
			if(null != this.sceneTable) {
				foreach(Scene sc in this.sceneTable.Values) {
					sc.Terminate(); }
				
				this.sceneTable.Clear();
				// Once the table is null, later Find, Add, IsExist, Del and SetCurScene calls
				// throw NullReferenceException.
				this.sceneTable = null;
			}
		}


		/*
		 * External Call Function
		 */
		public Scene Find(int uid) {
			if(sceneTable.ContainsKey(uid))
				return this.sceneTable[uid];
			
			return null;
		}
		
		public bool Add(int uid, Scene scene) {
			return this.Add(uid, scene, true);
		}
		public bool Add(Scene scene) {
			return this.Add(scene.UID, scene, true);
		}
		public bool Add(Scene scene, bool isSetCurScene) {
			return this.Add(scene.UID, scene, isSetCurScene);
		}
		/// <summary>
		/// A uid that is already present is rejected without replacing the stored scene or changing
		/// the current one. The key need not equal scene.UID, but Del(scene) looks up by scene.UID,
		/// so a scene added under a different key is not found that way.
		/// </summary>
		public bool Add(int uid, Scene scene, bool isSetCurScene) {
			if(this.IsExist(uid))
				return false;
			
			this.sceneTable.Add(uid, scene);
			if(isSetCurScene)
				this.curScene = scene;
			
			scene.MySceneMgr = this;
			
			return true;
		}
		
		public bool IsExist(int uid) {
			if(this.sceneTable.ContainsKey(uid))
				return true;
			
			return false;
		}
		
		public bool Del(int uid) {
			if(this.sceneTable.ContainsKey(uid)) {
				Scene scene = this.sceneTable[uid];
				// Terminate runs before the entry is removed, so Find still returns the scene
				// while it terminates.
				scene.Terminate();
				if(this.curScene == scene)
					this.curScene = null;
				
				if(this.sceneTable.Remove(uid)) 
					return true;
			}
			return false;
		}
		public bool Del(Scene scene) {
			return this.Del(scene.UID);
		}
		
		
		public bool SetCurScene(int uid) {
			if(this.sceneTable.ContainsKey(uid)) {
				this.curScene = this.sceneTable[uid];
				return true;
			}
			return false;
		}
	}
}
