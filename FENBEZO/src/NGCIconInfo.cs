using UnityEngine;

/// <summary>
/// 아이콘 뱃지 하나 (잠금, 업/다운 화살표, 마스크, MAX, 직업 ...) 의 처리.
/// 스프라이트가 없는 기본 객체 (NGCAccessIconInfo 의 emptyProcess) 는 아무 것도 하지 않는다.
/// 숫자 뱃지는 NGCAccessIconInfoNumber.
/// </summary>
public class NGCIconInfo
{
	protected UISprite sprite = null;

	public NGCIconInfo()
	{
	}

	public NGCIconInfo(UISprite sprite_)
	{
		sprite = sprite_;
	}

	public virtual void CopyData(NGCIconInfo info_)
	{
		if (info_ != null)
			sprite = info_.sprite;
	}

	public virtual void ReleaseDontDestroy()
	{
		sprite = null;
	}

	public virtual void SetActive(bool isActive_)
	{
		if (sprite != null)
			sprite.gameObject.SetActive(isActive_);
	}

	public virtual void ChangeInfo(string info_)
	{
		if (sprite != null)
			sprite.spriteName = info_;
	}

	public virtual void IsLock(bool isLock_)
	{
		if (sprite == null)
			return;
		sprite.spriteName = NGCAccessIconInfo.IconInfoLockStr;
		sprite.gameObject.SetActive(isLock_);
	}

	public virtual void IsUp(bool isUp_)
	{
		if (sprite == null)
			return;
		sprite.spriteName = isUp_ ? NGCAccessIconInfo.IconInfoUpStr : NGCAccessIconInfo.IconInfoDownStr;
		sprite.gameObject.SetActive(true);
	}
}
