/*
 * Calls the optional version-check delegate on entry, then asks the manager to execute the current
 * state; this state's Execute opens the server version check.
 */
using UnityEngine;

public class PatchStateLocalVersionCheck : PatchStateEntity
{
	public PatchStateLocalVersionCheck()
	{
		Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		
		// A null delegate is simply skipped and the flow still advances.
		if (patchMain_.checkVersionDelegate != null)
			patchMain_.checkVersionDelegate();
		
		patchMain_.ExecutePatchState();
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);
		patchMain_.OpenPatchState(new PatchStateServerVersionCheck());
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}
}
