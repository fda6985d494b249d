/*
 * On entry it saves the version locally. When saving completes it moves to the finished state.
 */
using UnityEngine;

public class PatchStateSaveVersion : PatchStateEntity
{
	public PatchStateSaveVersion() 
	{
		Tag = ToString();
	}
	
	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		
		patchMain_.SaveVersionToLocal(saveComplete);
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);	
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}
	
	void saveComplete()
	{
        // Runs only through the callback passed to SaveVersionToLocal.
        PatchMgr.Instance.OpenPatchState( new PatchStatePatchIsFinished() );   
	}
}
