/*
 * Entity whose init runs the base setup and then tags itself with its class name.
 */
using UnityEngine;

public class UISpecialQuest : UI_BaseEntity {

	public UISpecialQuest () {}
	
	public override void init()
	{
		base.init();
		
		Tag = typeof(UISpecialQuest).Name;
	}
}
