/*
 * One card in the purchase result. Apply fills it from giveInfo as an item icon, a JINN card image
 * or a currency amount, and TurnCard starts a flip that Update advances each frame. The flip locks
 * the result scroll while the card turns and swaps the face-down sprite for the content once it
 * passes 90 degrees. On reaching 180 it unlocks the scroll and sends Notify to msgObject. Press,
 * release and click are relayed to msgObject with this GameObject as argument.
 */
using System;
using SolriRel;
using UnityEngine;



public class UICashShopResultElement : MonoBehaviour
{
	public int index { get; set; }
	public ZENREROWebAPICashShopGiveInfo giveInfo { get; set; }
	public GameObject msgObject { get; set; }
	public Vector3 target;
	public float speed;
	float angle;
	bool isTurn;
	public bool isOpen;
	bool isCard;
	bool isBack;

	public GameObject m_ItemObject;
	public UI_ItemInfo m_ItemInfo;
	public UILabel m_ItemName;
	public UILabel m_ItemCount;

	public GameObject m_CardObject;
	Card_Image m_CardInfo = null;

	public UISprite m_CardFront;

	public UIEffectGenerator m_EffectGenerator;

	void OnDisable()
	{
		if (m_EffectGenerator != null)
		{
			m_EffectGenerator.Destory();
		}
	}

	void Update()
	{
		TurnUpdate();
	}

	void TurnUpdate()
	{
		// Nothing in this class clears isOpen, so a card flips at most once.
		if (!isTurn || isOpen) 
		{
			return;
		}

		// With speed 360, a flip from 0 to 180 takes half a second.
		angle += speed * Time.deltaTime;
		if (angle >= 180)
		{
			// The frame that reaches 180 still applies the clamped rotation below before isOpen
			// stops further updates.
			angle = 180;
			LobbyMgr.root.productResult.SetLockScroll(false);

			isOpen = true;
			if (msgObject != null)
			{
				msgObject.SendMessage("Notify", SendMessageOptions.DontRequireReceiver);
			}
		}

		if (m_CardFront != null)
		{
			m_CardFront.gameObject.transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
		}

		Vector3 cos_temp = m_CardFront.gameObject.transform.forward;
		Vector3 cos_x = new Vector3(0.0f, 0.0f, 1.0f);

		float cos = Vector3.Dot(cos_temp, cos_x);

		// Compares the sprite's forward with world +Z; a non-positive dot means it has turned past
		// 90 degrees.
		if (cos <= 0.0f)
		{
			if (m_CardFront)
				m_CardFront.enabled = false;

			if (m_ItemObject && isCard == false)
				m_ItemObject.SetActive(true);

			if (m_CardObject && isCard == true)
				m_CardObject.SetActive(true);

			// isBack makes the x-scale flip and the reveal effect happen once, not on every frame
			// past 90 degrees.
			if (isBack == false)
			{
				m_CardFront.gameObject.transform.localScale = new Vector3(
					m_CardFront.gameObject.transform.localScale.x * -1,
					m_CardFront.gameObject.transform.localScale.y,
					m_CardFront.gameObject.transform.localScale.z);
			
				if (m_EffectGenerator != null)
				{
					m_EffectGenerator.Generator();
				}

				isBack = true;
			}
		}
		else
		{
			if (m_CardFront)
				m_CardFront.enabled = true;

			if (m_ItemObject)
				m_ItemObject.SetActive(false);

			if (m_CardObject)
				m_CardObject.SetActive(false);
		}
	}

	public void SaveTargetPosition()
	{
		// Worked for 1920 by 1080: orgWidth 120, orgHeight 9, wRate 1.0, so a card at local x 300
		// gets target x 301. Integer division truncates both steps.
		int orgWidth = Screen.width / 16;
		int orgHeight = Screen.height / orgWidth; 
		float wRate = 9.0f / orgHeight;

		float wX = transform.localPosition.x * wRate;
		target = new Vector3( wX + 1, transform.localPosition.y, transform.localPosition.z);
	}

	public void Apply()
	{
		if(giveInfo != null)
		{
			if (m_CardFront)
				m_CardFront.enabled = true;

			if (m_ItemObject)
				m_ItemObject.SetActive(false);

			if (m_CardObject)
				m_CardObject.SetActive(false);

			if (giveInfo.AttachType == 2)	// Equip Item
			{
				if (giveInfo.AttachInfo != null && giveInfo.AttachInfo != "null")
				{
					NGCItem item = NGCItem.CreateItem(giveInfo.AttachInfo);
					if (item != null)
					{
						if (item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
						{
							if (m_CardInfo == null)
							{
								// The card image is created once and reused on later Apply calls.
								// Depth rises with index, 260 for the first card and 460 for the
								// third, so later cards draw above earlier ones.
								m_CardInfo = LobbyMgr.root.Instantiate_Card(m_CardObject.transform);
								
								m_CardInfo.transform.localScale = new Vector3(0.63f, 0.63f);
								m_CardInfo.transform.localPosition = new Vector3(0, 0);
								m_CardInfo.SetDepth(260 + this.index * 100);
							}

							m_CardInfo.Show((NGCItemJinn)item, false, true);
							isCard = true;
						}
						else
						{
							// Shows TakeCount minus the held count: with 15 given and 12 held it
							// shows 3. If the held count is 15 or more, it falls back to the full
							// 15.
							int count = item.TakeCount;
							NGCChaInventory chainven = NGCCharacterMgr.Instance.ChaInven;
							NGCItem someItem = chainven.FindItem_ID(item.ID);
							if (someItem != null)
							{
								count -= someItem.TakeCount;
								if (count <= 0)
								{
									count = item.TakeCount;
								}
							}

							m_ItemName.text = item.Name;
							m_ItemCount.text = string.Format("x {0}", count);

							if (m_ItemInfo != null)
							{
								m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, item, 0, null);
								m_ItemInfo.transform.localScale = new Vector3(0.9f, 0.9f);

								m_ItemInfo.transform.GetChild(0).collider.enabled = false;
							}
							// Weapons, armour and JINN cards wait for the player to flip them;
							// every other item flips at once.
							if (item.ItemType != DefineNGCGamePlay.ITEM_TYPE.WEAPON
							    && item.ItemType != DefineNGCGamePlay.ITEM_TYPE.ARMOR)
							{
								TurnCard();
							}

							isCard = false;
						}
					}
				}			
			}
			else							// Money Item
			{
				DefineNGCGamePlay.E_REWARD_TYPE type = DefineNGCGamePlay.E_REWARD_TYPE.NONE;
				long count = 0;

				// AttachInfo is parsed as an integer and the current balance is subtracted from
				// it: type 1 is gold, 4 jewel, 5 boss key, 6 special key. Any other type keeps
				// NONE and shows x 0.
				int realCount = Convert.ToInt32(giveInfo.AttachInfo);

				if (giveInfo.AttachType == 1)
				{
					type = DefineNGCGamePlay.E_REWARD_TYPE.GOLD;
					count = realCount - NGCCharacterMgr.Instance.Gold;
				}
				if (giveInfo.AttachType == 4)
				{
					type = DefineNGCGamePlay.E_REWARD_TYPE.JEWEL;
					count = realCount - NGCCharacterMgr.Instance.Jewel;
				}
				if (giveInfo.AttachType == 5)
				{
					type = DefineNGCGamePlay.E_REWARD_TYPE.BOSS_KEY;
					count = realCount - NGCCharacterMgr.Instance.WorldBossKey;
				}
				if (giveInfo.AttachType == 6)
				{
					type = DefineNGCGamePlay.E_REWARD_TYPE.SPECIAL_KEY;
					count = realCount - NGCCharacterMgr.Instance.SpecialKey;
				}

				m_ItemName.text = DefineNGCGamePlay.GetItemName((int)type, 0);
				m_ItemCount.text = string.Format("x {0}", count);

				if (m_ItemInfo != null)
				{
					m_ItemInfo.SetItemData(LobbyMgr.root.preUIICon, type, 0, 0, null);
					m_ItemInfo.transform.localScale = new Vector3(0.9f, 0.9f);

					m_ItemInfo.transform.GetChild(0).collider.enabled = false;
				}

				TurnCard();
				isCard = false;
			}
		}
	}

	void OnCardPress()
	{
		if (msgObject != null)
		{
			msgObject.SendMessage("OnCardPress", this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnCardRelease()
	{
		if (msgObject != null)
		{
			msgObject.SendMessage("OnCardRelease", this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	void OnCardClick()
	{
		if (msgObject != null)
		{
			msgObject.SendMessage("OnCardClick", this.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void TurnCard()
	{
		if (isOpen == false)
		{
			isTurn = true;
			// Locks the shared result scroll until TurnUpdate unlocks it at 180 degrees.
			LobbyMgr.root.productResult.SetLockScroll(true);
		}
	}
}
