/*
 * Casts skills for a tower: after Initialize stores it, UseSkill records the skill and applies its
 * action function with the tower as source and target.
 */
using UnityEngine;

public class BSTowerSkill : BSUnitSkill
{
		private ComBSTowerObject bsTowerObject;
		
		private BSSkill skill;
		
		public BSTowerSkill ()
		{
		}
		
		public void Initialize (ComBSTowerObject bsTowerObject)
		{
				this.bsTowerObject = bsTowerObject;
		}
		
		public override bool UseSkill (BSSkill bsSkill)
		{
				this.curSkill = bsSkill;
		BSSkillFunction.ApplyActionFunction(this.bsTowerObject, this.bsTowerObject, this.curSkill);
				return true;
		}
}
