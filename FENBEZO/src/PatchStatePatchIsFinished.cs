/*
 * Final patch state. On entry it shows a finished message, sets progress to 1.0 and calls
 * FinishPatchState. Execute and Exit only defer to the base class.
 */
using UnityEngine;

public class PatchStatePatchIsFinished : PatchStateEntity
{
	public PatchStatePatchIsFinished() 
	{
		// Tag gets the type name, from object's default ToString.
		Tag = ToString();
	}
	
	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		#region ProgressMessage Setting
		patchMain_.editMessage = "patch is finished.";
		patchMain_.Percent = 1.0f;
		#endregion
		patchMain_.FinishPatchState();
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}
}
