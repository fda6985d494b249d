using UnityEngine;

// 화면 잠금: 켜져 있는 동안 화면 전체 입력을 막는다.
public class BSModalScreenLockPanel : UI_BaseEntity
{
	public override void init()
	{
		base.init();

		this.Tag = "BSModalScreenLockPanel";
		setActive(false);
	}

	public void Lock(bool isLock_)
	{
		setActive(isLock_);
	}

	public void UnLock()
	{
		setActive(false);
	}
}
