/*
 * Base class for patch states: each hook receives the PatchMgr and does nothing until a subclass
 * overrides Enter, Execute or Exit.
 */
using UnityEngine;

public class PatchStateEntity
{
	private string tag;

	#region Constructor
	public PatchStateEntity()
	{
	}
	#endregion

	#region Helper
	public string Tag
	{
		set
		{
			tag = value;
		}
	}

	public virtual void Enter(PatchMgr patchMain_)
	{
	}

	public virtual void Execute(PatchMgr patchMain_)
	{
	}

	public virtual void Exit(PatchMgr patchMain_)
	{
	}
	#endregion
}
