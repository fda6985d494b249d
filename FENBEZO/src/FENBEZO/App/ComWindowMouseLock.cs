/*
 * Checked every frame, a left click locks the cursor once UseLock has switched locking on, and
 * Escape unlocks it; Use changes the lock once without switching locking on.
 */
using UnityEngine;

namespace FENBEZO.App {
	public class ComWindowMouseLock : MonoBehaviour {
		private bool isUseLock = false;
		
		
		void Start () {
			isUseLock = false;
		}
		
		// Update is called once per frame
		void Update () {
			KeyInput();
		}
		
		public void UseLock(bool flag) {
			isUseLock = flag;
			Screen.lockCursor = flag;
		}
		public void Use(bool flag) {
			Screen.lockCursor = flag;
		}
		
		private void KeyInput() {
			if(isUseLock && Input.GetMouseButtonDown(0)) {
				Screen.lockCursor = true;
			}
			else if (Input.GetKeyDown(KeyCode.Escape)) {
				Screen.lockCursor = false;
			}
        }
	}
}
