/*
 * Spins the keyhole around its up axis and counts quarter turns. The keyhole sprite is swapped for
 * the item icon once m_RotateCount quarters are reached, and the spin stops one quarter later.
 * Ready resets the sprite and counters, Rotate starts the spin, and the label methods fill and
 * animate the item name and count.
 */
using UnityEngine;

using SolriRel;

public class NGCUIInGameKeyhole : MonoBehaviour 
{
	public UISprite					m_KeyholeImg;
	public UIAtlas					m_UIAtlas;
	public UIAtlas					m_ItemAtlas;

	public int						m_RotateCount		= 1;
	public float					m_RotateVelocity	= 360.0f;

	public string					itemIconText		{ get { return m_ItemIconText; } set { m_ItemIconText = value; } }
	private string					m_ItemIconText;

	private bool					m_isRotate			= false;
	private float					m_BackupAngle		= 0.0f;
	private float					m_AccumAngle		= 0.0f;
	private int						m_TempRotateCount	= 0;

	public UILabel					m_ItemInfoLabel		= null;
	public UILabel					m_ItemCntLabel		= null;

	public Animation				m_TouchEffect		= null;

	public void Ready()
	{
		m_KeyholeImg.atlas		= m_UIAtlas;
		m_KeyholeImg.spriteName = "keyhole";

		m_BackupAngle			= 0.0f;
		m_AccumAngle			= 0.0f;
		m_TempRotateCount		= 0;
	}

	public void Rotate(int rotateCount, float rotateVelocity)
	{
		m_TouchEffect.Play();

		m_RotateCount		= rotateCount;
		m_RotateVelocity	= rotateVelocity;

		m_isRotate			= true;
	}

	public void SetItemInfomationLabel( int itemLevel_, int textCode_, int itemCnt_ )
	{
		m_ItemInfoLabel.text = DefineNGCGamePlay.ITEM_NAME_COLOR( itemLevel_ ) + FLLocalizeMgr.Instance.Find( textCode_ ) + "[-]";
		m_ItemCntLabel.text  = "[67FF00]X" + itemCnt_ + "[-]";

		m_ItemInfoLabel.animation.Play();
	}

	public void SetItemInfomationLabel( string text_ )
	{
		m_ItemInfoLabel.text = text_;
		m_ItemCntLabel.text  = string.Empty;
		
		m_ItemInfoLabel.animation.Play();
	}

	void Update()
	{
		if( m_isRotate )
		{
			transform.rotation *= Quaternion.AngleAxis( m_RotateVelocity * Time.deltaTime, Vector3.up );

			float nowAngle = transform.rotation.eulerAngles.y;

			// The euler y angle wraps from 360 back to 0, so a drop is treated as a wrap. For
			// example, going from 350 to 10 adds 20.
			if(( nowAngle - m_BackupAngle ) < 0.0f )
			{
				m_AccumAngle += nowAngle + ( 360.0f - m_BackupAngle );
			}
			else
			{
				m_AccumAngle += nowAngle - m_BackupAngle;
			}

			// Every 90 accumulated degrees counts as one rotation. With m_RotateCount 1, the icon
			// appears at 90 degrees and the spin stops after 180.
			m_TempRotateCount = (int)( m_AccumAngle / 90.0f );

			if( m_TempRotateCount < m_RotateCount )
			{
				m_KeyholeImg.atlas		= m_UIAtlas;
				m_KeyholeImg.spriteName = "keyhole";

			}
			else
			{
				m_KeyholeImg.atlas		= m_ItemAtlas;
				m_KeyholeImg.spriteName	= m_ItemIconText;
				// 획득 아이템의 아이콘 사이즈 조절.
				m_KeyholeImg.height		= 80;
				m_KeyholeImg.width		= 80;
			}

			if( m_TempRotateCount > m_RotateCount )
			{
				m_isRotate = false;
				// The rotation is reset to zero when the spin stops, so the next spin starts from
				// an upright keyhole.
				transform.eulerAngles = Vector3.zero;
			}

			m_BackupAngle = nowAngle;
		}
	}
}
