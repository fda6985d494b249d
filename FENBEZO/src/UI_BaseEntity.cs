using UnityEngine;

/// <summary>
/// UI 구성 요소의 기본 클래스.
/// UI_BaseSceneEntity, BSModalDlgMgr, UI_Dictionary 가 배열로 들고 init/setDepth/release 하고,
/// Tag 로 찾아서 setActive 한다. 켜져 있는 동안 매 프레임 update 가 불린다.
/// </summary>
public class UI_BaseEntity : MonoBehaviour
{
	private string m_Tag = string.Empty;

	public string Tag
	{
		get { return m_Tag; }
		set { m_Tag = value; }
	}

	void Update()
	{
		update();
	}

	public virtual void init()
	{
	}

	public virtual void update()
	{
	}

	public virtual void release()
	{
	}

	public virtual void reset()
	{
	}

	public virtual void exit()
	{
	}

	public bool isThisTag(string tag_)
	{
		return m_Tag == tag_;
	}

	//! 패널 깊이 (UIPanel 이 있으면 그 깊이를 바꾼다)
	public void setDepth(int depth_)
	{
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.depth = depth_;
		}
	}

	public void setActive(bool active_)
	{
		gameObject.SetActive(active_);
	}
}
