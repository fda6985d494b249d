/*
 * Lets a dynamic trap object use a skill by applying the skill's action with the trap as both
 * source and target; Initialize must supply the trap first.
 */
using UnityEngine;

public class BSDynamicTrapSkill : BSUnitSkill
{
	private ComBSDynamicTrapObject bsDynamicTrapObject = null;
	private BSSkill skill = null;

	public void Initialize(ComBSDynamicTrapObject bsDynamicTrapObject)
	{
		this.bsDynamicTrapObject = bsDynamicTrapObject; 
	}

	public override bool UseSkill(BSSkill bsSkill)
    {
    	curSkill = bsSkill ;
        BSSkillFunction.ApplyActionFunction(bsDynamicTrapObject, bsDynamicTrapObject, curSkill );
		return true;
    }
}
