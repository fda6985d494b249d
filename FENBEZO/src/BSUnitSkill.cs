/*
 * Base for skill casters: subclasses implement UseSkill(BSSkill) and set curSkill, which
 * ApplyBuffSkill and ApplyProjectile then use, doing nothing while it is null.
 */
using UnityEngine;

public abstract class BSUnitSkill
{
	protected BSSkill curSkill;

	protected ComMyFSM comFsm;

	public BSSkill CurSkill {
		get {
			return this.curSkill;
		}
	}

	public ComMyFSM ComFsm {
		get {
			return this.comFsm;
		}
	}

	public virtual bool UseSkill ()
	{
		return false;
	}

	public abstract bool UseSkill (BSSkill bsSkill);

	public bool UseSkill (int skillID)
	{
		// An unknown ID is passed on as null to the subclass's UseSkill.
		BSSkill skill = BSSkillMgr.Instance.Find (skillID);
		return this.UseSkill (skill);
	}

	public void ApplyBuffSkill (ComBSUnit srcUnit, ComBSUnit tarUnit)
	{
		if (this.curSkill != null) {
				BSSkillFunction.ApplyFunction (srcUnit, tarUnit, this.curSkill);
		}
	}

	public void ApplyProjectile (ComBSObject srcObj, ComBSObject tarObj)
	{
		if (this.curSkill != null) {
			BSSkillFunction.ApplyProjectile (srcObj, tarObj, this.curSkill);
		}
	}
}
