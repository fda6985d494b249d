/*
 * Forwards Unity's trigger and collision enter, stay and exit messages for this object to
 * delegates registered by other code, passing each the argument stored with it. DELEGATE values
 * index two pairs of arrays, one pair for triggers and one for collisions, and END, whose value is
 * three, sets their size. The delegate arrays are created on the first Set call; until then every
 * message is ignored.
 */
using UnityEngine;

public class ComMySubclass : MonoBehaviour {
	// delegate
	public delegate void TriggerOnDelegateFunc(Collider other, object arg);
	public delegate void test(Collider other, object arg);
	public delegate void CollisionOnDelegateFunc(Collision collision, object arg);
	public enum DELEGATE {
		ENTER, STAY, EXIT, END
	}
	
	// member
	private object[] argTrigger = new object[(int)DELEGATE.END];
	private object[] argCollision = new object[(int)DELEGATE.END];
	private TriggerOnDelegateFunc[] funcTrigger = null;
	private CollisionOnDelegateFunc[] funcCollision = null;
	

	// Use this for initialization
	void Start () {
		// Start resets every stored arg to null, so a Set...OnDelegate call made before Start has
		// run keeps its delegate but loses its arg.
		for(int i=0; i<argTrigger.Length; i++)
			argTrigger[i] = null;
		
		for(int i=0; i<argCollision.Length; i++)
			argCollision[i] = null;
	}
	
	public void SetTriggerOnDelegate(DELEGATE type, TriggerOnDelegateFunc func, object arg) {
		int idx = (int)type;
		if(funcTrigger == null)
			funcTrigger = new TriggerOnDelegateFunc[(int)DELEGATE.END];
		
		// Setting a slot again replaces its earlier delegate and arg; END as the type gives index
		// 3, past the three slots, and throws IndexOutOfRangeException.
		funcTrigger[idx] = func;
		argTrigger[idx] = arg;
	}
	
	public void SetCollisionOnDelegate(DELEGATE type, CollisionOnDelegateFunc func, object arg) {
		int idx = (int)type;
		if(funcCollision == null)
			funcCollision = new CollisionOnDelegateFunc[(int)DELEGATE.END];
		
		funcCollision[idx] = func;
		argCollision[idx] = arg;
	}
	
	void OnTriggerEnter(Collider other) {
		int idx = (int)DELEGATE.ENTER;
		if(funcTrigger != null && funcTrigger[idx] != null)
			funcTrigger[idx](other, argTrigger[idx]);
	}
	
	void OnTriggerStay(Collider other) {
		int idx = (int)DELEGATE.STAY;
		if(funcTrigger != null && funcTrigger[idx] != null)
			funcTrigger[idx](other, argTrigger[idx]);
	}
	
	void OnTriggerExit(Collider other) {
		int idx = (int)DELEGATE.EXIT;
		if(funcTrigger != null && funcTrigger[idx] != null)
			funcTrigger[idx](other, argTrigger[idx]);
	}
	
	void OnCollisionEnter(Collision collision) {
		int idx = (int)DELEGATE.ENTER;
		if(funcCollision != null && funcCollision[idx] != null)
			funcCollision[idx](collision, argCollision[idx]);
	}
	
	void OnCollisionStay(Collision collision) {
		int idx = (int)DELEGATE.STAY;
		if(funcCollision != null && funcCollision[idx] != null)
			funcCollision[idx](collision, argCollision[idx]);
	}
	
	void OnCollisionExit(Collision collision) {
		int idx = (int)DELEGATE.EXIT;
		if(funcCollision != null && funcCollision[idx] != null)
			funcCollision[idx](collision, argCollision[idx]);
	}
}
