/*
 * Keeps a list of named states and tracks a current and a previous one. Each state has optional
 * enter, stay and exit delegates and an argument. Add stores a state and returns its list
 * position, which Run, GetState and GetArg use as the key. Run leaves the old state by calling its
 * exit delegate, then calls the new state's enter delegate. Update calls the current state's stay
 * delegate every frame. Clear empties the list and resets both states, so indices start again from
 * zero.
 */
using UnityEngine;
using System.Collections;

public class ComMyState : MonoBehaviour {
	
	// delegate
	public delegate void StateOnDelagete(object arg);
	
	// state data
	public class MyState {
		public string name = null;
		public StateOnDelagete stateEnterOnDelagate = null;
		public StateOnDelagete stateStayOnDelagate = null;
		public StateOnDelagete stateExitOnDelagate = null;
		public object arg = null;
		public int index = -1;
	}
	
	// member
	// state last/prev
	private MyState curMyState = null;
	private MyState prevMyState = null;
	private ArrayList stateContainer = new ArrayList();
	
	
	// attribute
	// -----------------------------
	// get state : last/prev
	public MyState CurState {
		get { return curMyState; }
	}
	public MyState PrevState {
		get { return prevMyState; }
	}

	// Use this for initialization
	private void Start() {	}
	
	// Update is called once per frame
	void Update () {
		// component존재여부를 조사할 수 있도록 Update()를 Call 함 
		
		// ---------------------------
		if(curMyState != null && curMyState.stateStayOnDelagate != null) {
			curMyState.stateStayOnDelagate(curMyState.arg);
		}
	}
	
	// ------------------------------
	// state container에는 계속 추가적으로 data들이 쌓일 수 있으므로
	// 주기적으로 Clear() Call 해줍시다.
	public void Reset() {
		this.curMyState = this.prevMyState = null;
	}
	public void Clear() {
		this.Reset();
		this.stateContainer.Clear();
	}
	
	public int Add(string name, StateOnDelagete state, object arg) {
		MyState obj = new MyState();
		obj.name = name;
		obj.stateStayOnDelagate = state;
		obj.arg = arg;
		
		// ArrayList.Add returns the position the item lands at, so indices run 0, 1, 2 in the
		// order states are added and stay valid until Clear.
		obj.index = this.stateContainer.Add(obj);
		return obj.index;
	}
	public int Add(string name, StateOnDelagete stateEnter, StateOnDelagete stateStay, StateOnDelagete stateExit, object arg) {
		MyState obj = new MyState();
		obj.name = name;
		obj.stateEnterOnDelagate = stateEnter;
		obj.stateStayOnDelagate = stateStay;
		obj.stateExitOnDelagate = stateExit;
		obj.arg = arg;
		
		obj.index = this.stateContainer.Add(obj);
		return obj.index;
	}
	
	public MyState GetState(int index) {
		if(index >= 0 && this.stateContainer.Count > index)
			return this.stateContainer[index] as MyState;
		
		return null;
	}
	
	public object GetArg(int index) {
		if(index >= 0 && this.stateContainer.Count > index) {
			MyState obj = this.stateContainer[index] as MyState;
			return obj.arg;
		}
		
		return null;
	}
	
	public bool Run(int index, object arg) {
		if(index >= 0 && this.stateContainer.Count > index) {
			MyState obj =  this.stateContainer[index] as MyState;
			return this.Run(obj, arg);
		}
		
		return false;
	}
	
	public bool Run(MyState state, object arg) {
		if(state != null) {
			MyState newState = state;
			// The argument is stored before the equality check, so running the state that is
			// already current still replaces its arg, even though false is returned.
			newState.arg = arg;
			
			if(this.curMyState == newState) 
				return false;
			
			if(this.curMyState != null && this.curMyState != newState)
				if(this.curMyState.stateExitOnDelagate != null) 
					this.curMyState.stateExitOnDelagate(this.curMyState.arg);

			// Example: after Run(A) then Run(B), prev is A and cur is B; RunPrev then makes cur A
			// and prev B, so repeated RunPrev calls switch back and forth between the two.
			this.prevMyState = this.curMyState;
			this.curMyState = newState;
			
			if(this.curMyState.stateEnterOnDelagate != null)
				this.curMyState.stateEnterOnDelagate(this.curMyState.arg);
			
			return true;
		}
		
		return false;
	}
	
	public bool RunPrev(object arg) {
		return this.Run(this.prevMyState, arg);
	}
	
	public void Stop() {
		// Only the current state is cleared, and its exit delegate is not called; prev keeps its
		// value, so RunPrev can still return to it.
		curMyState = null;
	}
}
