/*
 * Casts skills for a static trap object: Initialize stores the trap, and UseSkill records the
 * skill and applies its action function with the trap as both source and target.
 */
using UnityEngine;

public class BSStaticTrapSkill : BSUnitSkill
{
		private ComBSStaticTrapObject bsStaticTrapObject;

		private BSSkill skill;

		public BSStaticTrapSkill ()
		{
		}
		
		public void Initialize (ComBSStaticTrapObject bsStaticTrapObject)
		{
				this.bsStaticTrapObject = bsStaticTrapObject;
		}
		
		public override bool UseSkill (BSSkill bsSkill)
		{
				this.curSkill = bsSkill;
		BSSkillFunction.ApplyActionFunction(this.bsStaticTrapObject, this.bsStaticTrapObject, this.curSkill);
				return true;
		}
}
