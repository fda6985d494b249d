/*
 * Shows a purchase result as a horizontal strip of card elements. InsertBuyItem instantiates one
 * element per given item under the grid, wires it to the scroll view and makes this object its
 * message target. UpdateView lays the cards out, scales them by position and stores each card's
 * spring target. Cards report press, release, click and opening through SendMessage to the
 * handlers here, which scroll the nearest card to the centre, flip it when clicked while centred,
 * and swap the Open button for OK once every card is open.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICashShopResult : MonoBehaviour
{
	public GameObject m_ElementPrefab;
	public GameObject m_Scroll;
	public GameObject m_Grid;

	public float m_ElementXPosition;
	public float m_ElementWidth;

	public UILabel m_Notice;
	public UIScrollBar m_ScrollBar;

	public GameObject m_Background;
	public GameObject m_OkButton;

	public GameObject m_OpenButton;

	public List<UIEffectGenerator> m_EffectGenerators = new List<UIEffectGenerator>();

	private List<GameObject> m_BuyItemList = new List<GameObject>();
	public Vector3 m_ElementScale = Vector3.one;

	private List<float> positionX = new List<float>();

	public List<GameObject> m_PositionList;
	public List<float> m_ScaleList;
	public float m_MinScale;

	public float m_GapSize;
	public int centerIdx;
	private bool isLock;

	void Awake()
	{
		// Caches the world x of each anchor; AdjustElementSizing interpolates m_ScaleList between
		// these, and GetTurnableObject uses positionX[centerIdx] as the centre.
		foreach (GameObject pos in m_PositionList)
		{
			positionX.Add(pos.transform.position.x);
		}
	}
	

	#region 텍스쳐
	public UITexture m_BgTexture;
	private TextureLoader m_TexLoader;
	public string m_BgTexName;

	/// <summary>
	/// Each enable builds a new loader for the background texture and each disable destroys it, so
	/// the texture only lives while the result is shown.
	/// </summary>
	void OnEnable()
	{
		TextureLoad();
	}

	void OnDisable()
	{
		DestroyTexture();
	}

	void TextureLoad()
	{
		if (m_TexLoader == null)
		{
			m_TexLoader = new TextureLoader();
			m_TexLoader.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 1);
		}

		if (m_TexLoader != null)
		{
			m_TexLoader.SetTexture(m_BgTexName, m_BgTexture, null);
		}
	}

	private void DestroyTexture()
	{
		if (m_TexLoader != null)
		{
			m_TexLoader.Destroy();
			m_TexLoader = null;
		}
	}
	#endregion

	public void InsertBuyItem(ZENREROWebAPICashShopGiveInfo giveInfo, int index)
	{
		if (m_ElementPrefab != null)
		{
			GameObject newItem = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;

			newItem.transform.parent = m_Grid.transform;
			newItem.transform.localScale = m_ElementScale;

			UICashShopResultElement element = newItem.GetComponent<UICashShopResultElement>();
			if (element != null)
			{
				element.index = index;
				element.giveInfo = giveInfo;
				// The element forwards its card events and its open notice to this object by
				// method name through SendMessage.
				element.msgObject = this.gameObject;
				element.Apply();
			}

			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView dragScrollView = newItem.GetComponent<UIDragScrollView>();
			if (scrollView != null && dragScrollView != null)
			{
				dragScrollView.scrollView = scrollView;
			}

			m_BuyItemList.Add(newItem);
		}
	}

	public void ClearBuyItem()
	{
		foreach (GameObject item in m_BuyItemList)
		{
			// Destroy is deferred to the end of the frame, but the list is emptied at once so
			// later layout passes see no items.
			Destroy(item);
		}

		m_BuyItemList.Clear();
	}

	public void AdjustElementSizing()
	{
		if (!gameObject.activeSelf)
		{
			return;
		}

		// Three passes: lay out with the current scales, rescale each card from its resulting
		// world x, then lay out again so the spacing matches the new scales.
		float posX = m_ElementXPosition;

		for (int i = 0; i < m_BuyItemList.Count; i++)
		{
			m_BuyItemList[i].transform.localPosition = new Vector3(posX, 0, 0);	
			float curScale = m_BuyItemList[i].transform.localScale.x;
			float nextScale = 0;
			if (m_BuyItemList.Count > i+1)
			{
				nextScale = m_BuyItemList[i+1].transform.localScale.x;
			}

			// Advances by half this card's width plus half the next one's plus the gap. With width
			// 100, scales 1.0 and 0.8 and gap 10, the next card sits 100 further right; the last
			// card adds only its own half.
			posX += curScale * m_ElementWidth / 2 + nextScale * m_ElementWidth / 2 + m_GapSize;
		}

		foreach (GameObject item in m_BuyItemList)
		{
			if (item != null)
			{
				// Scaling runs only when there is one scale per anchor; otherwise cards keep their
				// scales.
				if (positionX.Count == m_ScaleList.Count)
				{
					float scale = 0;
					for (int i = 0; i < positionX.Count - 1; i++)
					{
						// Finds the anchor pair whose left x is at or below the card and whose
						// right x is strictly above it, taking anchors in ascending x. With
						// anchors at 0 and 2 scaled 1.0 and 0.6, a card at 0.5 gets t 0.25 and
						// scale 0.9; both branches give the same value.
						if (positionX[i] <= item.transform.position.x)
						{
							if (positionX[i+1] > item.transform.position.x)
							{
								float tmp = positionX[i + 1] - positionX[i];
								float tmp1 = item.transform.position.x - positionX[i];

								float t = tmp1 / tmp;
								if (m_ScaleList[i] < m_ScaleList[i + 1])
								{
									scale = Mathf.Lerp(m_ScaleList[i], m_ScaleList[i + 1], t);
								}
								else
								{
									scale = Mathf.Lerp(m_ScaleList[i + 1], m_ScaleList[i], 1 - t);
								}

								break;
							}
						}
					}

					// A card outside every anchor pair keeps scale 0 here and so gets m_MinScale.
					scale = Mathf.Max(m_MinScale, scale);
					item.transform.localScale = new Vector3(scale, scale, 1);
				}
			}
		}

		posX = m_ElementXPosition;
		for (int i = 0; i < m_BuyItemList.Count; i++)
		{
			m_BuyItemList[i].transform.localPosition = new Vector3(posX, 0, 0);
			float curScale = m_BuyItemList[i].transform.localScale.x;
			float nextScale = 0;
			if (m_BuyItemList.Count > i + 1)
			{
				nextScale = m_BuyItemList[i + 1].transform.localScale.x;
			}

			posX += curScale * m_ElementWidth / 2 + nextScale * m_ElementWidth / 2 + m_GapSize;
		}
	}

	public void ResetViewPosition()
	{
		// reset via scroll view
		if (m_Scroll != null)
		{
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			if (scrollView != null)
			{
				scrollView.ResetPosition();
			}
		}
	}

	public void SetLockScroll(bool isLock)
	{
		if (m_Scroll != null)
		{
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			if (scrollView != null)
			{
				scrollView.enabled = !isLock;
			}
		}
	}

	private void SaveTargetPosition()
	{
		// While a card is pressed the stored targets are kept, so a drag does not move the spring
		// destination; OnOK clears the lock.
		if (isLock)
			return;


		foreach (GameObject item in m_BuyItemList)
		{
			if (item != null)
			{
				UICashShopResultElement element = item.GetComponent<UICashShopResultElement>();
				if (element != null)
				{
					element.SaveTargetPosition();
				}
			}
		}
	}

	public void UpdateView()
	{
		AdjustElementSizing();
		SaveTargetPosition();
	}

	public void SetReservedEnable(float time)
	{
		// Invoked by method name, so renaming ReservedEnable silently stops the delayed reveal.
		Invoke("ReservedEnable", time);
	}

	private void ReservedEnable()
	{
		EnableBackground();
		EnableScroll();
		EnableOpenButton();
		ResetViewPosition();
	}

	public void EnableResult()
	{
		gameObject.SetActive(true);
	}

	public void DisableResult()
	{
		gameObject.SetActive(false);
	}

	public void EnableScroll()
	{
		m_Scroll.gameObject.SetActive(true);
	}

	public void DisableScroll()
	{
		m_Scroll.gameObject.SetActive(false);
	}

	public void EnableBackground()
	{
		m_Background.SetActive(true);
	}

	public void DisableBackground()
	{
		m_Background.SetActive(false);
	}

	public void EnableOkButton()
	{
		m_OkButton.SetActive(true);
	}

	public void DisableOkButton()
	{
		m_OkButton.SetActive(false);
	}

	public void EnableOpenButton()
	{
		m_OpenButton.SetActive(true);
	}

	public void DisableOpenButton()
	{
		m_OpenButton.SetActive(false);
	}

	public void OnBackBtn()
	{
		// Back only closes the result when no card is still face down.
		if (IsAllOpenCard())
		{
			OnOK();
		}
	}

	public void OnOK()
	{
		ClearBuyItem();
		DestroyEffect();

		DisableBackground();
		DisableScroll();
		DisableResult();

		isLock = false;
	}
	
	public void ApplyNotice()
	{
		m_Notice.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_GetItem, m_BuyItemList.Count);
	}
	
	public void GeneratorEffect(float destroyTime, bool isPackage)
	{
		if (m_EffectGenerators != null)
		{
			// Index 0 is the package effect and 1 the normal one; DestroyEffect is scheduled by
			// name after destroyTime seconds.
			m_EffectGenerators[isPackage ? 0 : 1].gameObject.SetActive(true);
			m_EffectGenerators[isPackage ? 0 : 1].Generator();
			Invoke("DestroyEffect", destroyTime);
		}
	}

	public void DestroyEffect()
	{
		foreach (UIEffectGenerator gen in m_EffectGenerators)
		{
			if (gen != null)
			{
				gen.gameObject.SetActive(false);
				gen.Destory();
			}
		}
	}

	GameObject GetTurnableObject()
	{
		float turnableLength = float.MaxValue;
		GameObject turnTarget = null;
		foreach (GameObject item in m_BuyItemList)
		{
			if (item != null)
			{
				var posx = item.transform.position.x;
				// Distance is measured in world x to the centre anchor; the <= lets a later card
				// win a tie. Returns null for an empty list.
				var length = Mathf.Abs(positionX[centerIdx] - posx);
				if (length <= turnableLength)
				{
					turnTarget = item;
					turnableLength = length;
				}
			}
		}

		return turnTarget;
	}

	void TurnOnSpringPanel(GameObject selGO)
	{
		if (selGO != null)
		{
			SpringPanel springPanel = m_Scroll.GetComponent<SpringPanel>();
			UICashShopResultElement turnableElement = selGO.GetComponent<UICashShopResultElement>();

			if (springPanel != null && turnableElement != null)
			{
				// The spring target is the negated card target, which moves the panel so that card
				// lands at the centre.
				springPanel.target.x = -turnableElement.target.x;
				springPanel.enabled = true;
			}
		}
	}

	void Notify()
	{
		
		int cnt = 0;
		foreach (GameObject item in m_BuyItemList)
		{
			if (item != null)
			{
				UICashShopResultElement element = item.GetComponent<UICashShopResultElement>();
				if (element != null && element.isOpen == true)
				{
					cnt++;
				}
			}
		}

		// Cards without an element component are not counted, while the list count includes them;
		// an empty list passes at once, since 0 >= 0.
		if (cnt >= m_BuyItemList.Count)
		{
			DisableOpenButton();
			EnableOkButton();
		}
	}

	void OnCardPress(GameObject selGO)
	{
		isLock = true;
	}

	void OnCardRelease(GameObject selGO)
	{
		GameObject turnableObject = GetTurnableObject();
		TurnOnSpringPanel(turnableObject);
	}

	void OnCardClick(GameObject selGO)
	{
		GameObject turnableObject = GetTurnableObject();  
		// A click on an off-centre card only scrolls it to the centre; a second click while it is
		// centred flips it.
		if (turnableObject == selGO)
		{
			UICashShopResultElement element = selGO.GetComponent<UICashShopResultElement>();
			if (element != null && element.isOpen == false)
			{
				element.TurnCard();
			}
		}

		TurnOnSpringPanel(selGO);
	}

	void OnAllOpenCard()
	{
		foreach (GameObject item in m_BuyItemList)
		{
			if (item != null)
			{
				UICashShopResultElement element = item.GetComponent<UICashShopResultElement>();
				if (element != null && element.isOpen == false)
				{
					element.TurnCard();
				}
			}
		}
	}

	/// <summary>
	/// Null items and items without an element count as open, so an empty list reports true.
	/// </summary>
	bool IsAllOpenCard()
	{
		foreach (GameObject item in m_BuyItemList)
		{
			if (item != null)
			{
				UICashShopResultElement element = item.GetComponent<UICashShopResultElement>();
				if (element != null && element.isOpen == false)
				{
					return false;
				}
			}
		}

		return true;
	}
}
