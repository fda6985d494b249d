/*
 * On entry it sends a version request with the current patch version. No state change happens in
 * this class.
 */
using UnityEngine;
using System;

public class PatchStateServerVersionCheck : PatchStateEntity
{
	public PatchStateServerVersionCheck() 
	{
		Tag = ToString();
	}
	
	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebVersion(patchMain_.Version), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.VERSION);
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
