using UnityEngine;

/// <summary>
/// 인게임 대화 패널 (GameScenarioMgr): 메인 / 서브 말풍선 두 개.
/// 말풍선은 얼굴 아이콘을 바꾸고 duration 동안 나타나고 (알파 0->1) 사라진다 (1->0).
/// </summary>
public class NGCUIInGamePanelDialogue : NGCUIInGamePanel
{
	public static NGCUIInGamePanelDialogue root;

	public GameObject m_MainBalloon;
	public GameObject m_SubBalloon;
	public UILabel m_MainLabel;
	public UILabel m_SubLabel;
	public UISprite m_MainFaceIcon;
	public UISprite m_SubFaceIcon;

	public override bool OnInitializeBeforeActive()
	{
		root = this;
		return true;
	}

	void OnDestroy()
	{
		root = null;
	}

	public string mainText
	{
		get { return m_MainLabel.text; }
		set { m_MainLabel.text = value; }
	}

	public string subText
	{
		get { return m_SubLabel.text; }
		set { m_SubLabel.text = value; }
	}

	public void Active()
	{
		mainText = string.Empty;
		subText = string.Empty;
		m_MainBalloon.SetActive(false);
		m_SubBalloon.SetActive(false);
		SetActive(true);
	}

	public void Inactive()
	{
		SetActive(false);
	}

	public void ApplyMainFaceIcon(string iconName_)
	{
		ApplyFaceIcon(m_MainFaceIcon, iconName_);
	}

	public void ApplySubFaceIcon(string iconName_)
	{
		ApplyFaceIcon(m_SubFaceIcon, iconName_);
	}

	public void AppearMainBalloon(float duration_)
	{
		Appear(m_MainBalloon, duration_);
	}

	public void AppearSubBalloon(float duration_)
	{
		Appear(m_SubBalloon, duration_);
	}

	public void DisappearMainBalloon(float duration_)
	{
		Disappear(m_MainBalloon, duration_);
	}

	public void DisappearSubBalloon(float duration_)
	{
		Disappear(m_SubBalloon, duration_);
	}

	private void ApplyFaceIcon(UISprite sprite_, string iconName_)
	{
		if (sprite_ == null)
			return;

		bool hasIcon = !string.IsNullOrEmpty(iconName_);
		sprite_.gameObject.SetActive(hasIcon);
		if (hasIcon)
			sprite_.spriteName = iconName_;
	}

	private void Appear(GameObject balloon_, float duration_)
	{
		balloon_.SetActive(true);
		TweenAlpha tween = TweenAlpha.Begin(balloon_, duration_, 1.0f);
		tween.from = 0.0f;
	}

	private void Disappear(GameObject balloon_, float duration_)
	{
		TweenAlpha tween = TweenAlpha.Begin(balloon_, duration_, 0.0f);
		tween.from = 1.0f;
	}
}
