/*
 * One scroll row that shows the mail at its assigned index and passes its receive buttons to the
 * postbox's confirmation check.
 */
using UnityEngine;

public class UI_PostboxMail : MonoBehaviour {
	public int m_Index;
	public bool m_Empty;

	public UI_PostboxMailEntity m_MailEntity;

	public void reset()
	{
		m_MailEntity.reset();

		m_Empty = true;

		setActive(false);
	}

	public void setActive(bool isActive_)
	{
		// An empty row stays hidden whatever is asked, until mail data is set.
		if(m_Empty)
			isActive_ = false;

		gameObject.SetActive(isActive_);
	}

	public void setNormalItemData(int index)
	{
		m_Index = index;
		
		PostVO post = UI_Postbox.Instance.getMail(m_Index);
		updateNormalItem(post);
	}

	// 일반 아이템
	private void updateNormalItem(PostVO vo_)
	{
		m_MailEntity.updateView(vo_);

		m_Empty = false;
		
		setActive(true);
	}

	#region button evnet

	void confirmButton()
	{
		UI_Postbox.Instance.checkAndConfirmMail(m_Index);
	}

	void recvNormalButton()
	{
		UI_Postbox.Instance.checkAndConfirmMail(m_Index);
	}
	#endregion
}
