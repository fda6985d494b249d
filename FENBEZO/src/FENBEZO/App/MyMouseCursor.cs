/*
 * Manages the mouse for an application object. It can add a ComWindowMouseLock component to the
 * main object and forward lock requests to it, and it can create a separate cursor object that
 * carries a GUITexture. Init must run first, because adding the lock component uses the main
 * object that Init stores.
 */
using UnityEngine;

namespace FENBEZO.App {
	// ==============================================
	public class MyMouseCursor {
		// ------------------------------
		// mouse Main 객체 
		private GameObject mainObj = null;
		
		// ------------------------------
		// web에서만 mouse를 실행창 안에서만 사용되도록 lock 할 경우 
		private bool isUseWebLock = false;
		private ComWindowMouseLock comMouseLock = null;
		
		// ------------------------------
		// image mouse cursor를 사용하는가 ?
		// 아니면 이미 fix된 mouse cursor를 사용하겠는가 ?
		private GameObject mouseObj = null;
		private GUITexture mouseTexture = null;
		private GameObject mouseParticle = null;
		
		public bool Init(GameObject mainObj, bool isUseWebLock) {
			this.mainObj = mainObj;
			
			if(!UseWebLock(isUseWebLock))
				return false;
			
			return true;
		}
		
		// ------------------------------
		// web에서만 mouse를 실행창 안에서만 사용되도록 lock 할 경우
		public bool UseWebLock(bool isFlag) {
			this.isUseWebLock = isFlag;
			if(isUseWebLock) {
				// Only one lock component is added; calling again with true keeps the existing
				// one.
				if(comMouseLock == null)	// 사용할경우
					if(!AddMouseLockCom())
						return false;
			}
			else {
				DestroyMouseLockCom();
			}
			return true;
		}
		
		private bool AddMouseLockCom() {
			this.comMouseLock = this.mainObj.AddComponent<ComWindowMouseLock>();
			if(comMouseLock == null){
				return false;}
			return true;
		}
		
		public void UseMouseLock(bool isUseLock) {
			// Without the lock component, as after UseWebLock(false), these calls do nothing.
			if(comMouseLock != null)
				comMouseLock.UseLock(isUseLock);
		}
		public void UseMouse(bool isUse) {
			if(comMouseLock != null)
				comMouseLock.Use(isUse);
		}
		
		private void DestroyMouseLockCom() {
			if(comMouseLock != null) {
				// Destroy removes only the component, not the main object; the field is cleared so
				// that a later UseWebLock(true) adds a new one.
				GameObject.Destroy(comMouseLock);
				comMouseLock = null;
			}
		}
		
		// ------------------------------
		// mouse texture를 사용할 경우
		public bool UseTextureCursor(GameObject configMouseCursorInfoPrefab) {
			// mouseObj 생성
			if(mouseObj == null)
				if(!CreateMouseCursor())
					return false;
			
			return true;
		}
		
		private bool CreateMouseCursor() {
			mouseObj = new GameObject("mouseCursor");
			if(mouseObj == null)
				return false;
			mouseObj.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
			// With x and y scale at zero, the GUITexture's drawn size comes from its pixel inset
			// alone.
			mouseObj.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
			
			mouseTexture = mouseObj.AddComponent<GUITexture>();
			if(mouseTexture == null)
				return false;
			
			return true;
		}
		
		private void DestroyMouseTextureGameObject() {
			if(mouseObj != null) {
				GameObject.Destroy(mouseObj);
				mouseObj = null;
			}
		}
		
		public void Update() {
			
		}
	}
}
