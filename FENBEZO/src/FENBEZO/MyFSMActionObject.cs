/*
 * Declares the hooks every action implements (setup, condition check, enter and exit, three
 * per-frame updates returning MY_FSM_ACTION_RESULT, trigger and collision events, message
 * receipt), which MyFSMAction defaults and wraps in public calls.
 */
using UnityEngine;

namespace FENBEZO
{
	public abstract class MyFSMActionObject : MYFSMObject
	{
		protected abstract bool OnInitialize();	
		protected abstract bool OnCheckToState(object args);
		protected abstract void OnEnterToState(object args);
		protected abstract void OnExitToState();
		protected abstract MY_FSM_ACTION_RESULT OnUpdate();
		protected abstract MY_FSM_ACTION_RESULT OnLateUpdate();
		protected abstract MY_FSM_ACTION_RESULT OnFixedUpdate();
		protected abstract void OnTriggerEnter(Collider other);
		protected abstract void OnTriggerExit(Collider other);
		protected abstract void OnCollisionEnter(Collision collision);
		protected abstract void OnCollisionExit(Collision collision);
		protected abstract void OnReceiveMessage(object args);
	}

}
