/*
 * Passes Unity's OnGUI calls to a SceneMgr, which must be supplied through Init first.
 */
using UnityEngine;

namespace FENBEZO {
	public class ComUnityGUI : MonoBehaviour {
		private FENBEZO.App.SceneMgr sceneMgr;

		public bool Init(FENBEZO.App.SceneMgr sceneMgr) {
			this.sceneMgr = sceneMgr;
			return true;
		}
		
		void OnGUI () {
			sceneMgr.DrawUnityGUI();
		}
	}

}
