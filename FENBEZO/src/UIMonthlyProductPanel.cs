/*
 * Shows the monthly attendance board and, when it is closed, opens the next lobby pop-up. A caller
 * first passes the server data to SetupMonthlyProduct, then calls Show, which builds 30 day cells
 * in a grid, stamps the days already claimed and sets the title from today's reward. BN_OK
 * destroys the cells, hides the panel and, only if Setup asked for it, tries the package panel and
 * falls back to the daily quest panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMonthlyProductPanel : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened instance.
	/// </summary>
	public static UIMonthlyProductPanel root;

    private const int MAX_PRODUCT_COUNT = 30;
    public GameObject m_ElementPrefab;
	public GameObject m_ProductRoot;
	public float offsetX;
	public float offsetY;
	public UILabel m_laTitle;
	public UISprite m_uiBoard;

	List<GameObject> m_ProductList = new List<GameObject>();
	
	bool m_IsOpenNextPanel = false;
	NGCWebAPIMonthlyItem m_MonthlyItems = null;
	public int curDayCount {get; set;}
	
	void Awake()
	{
		root = this;
	}

	/// <summary>
	/// Cells are laid out 8 per row from the prefab's own local position, each step being the board
	/// sprite's size plus the offsets. For example, i = 9 gives column 1 and row 1, so the cell
	/// sits at x + width and y - height. The 30 cells fill three full rows and six cells of a
	/// fourth.
	/// </summary>
	void CreateProduct()
	{
		if( m_ElementPrefab != null )
		{
			float width = m_uiBoard.width + offsetX;
			float height = m_uiBoard.height + offsetY;
			float x = m_ElementPrefab.transform.localPosition.x;
			float y = m_ElementPrefab.transform.localPosition.y;

			int colmn = 8;

            for (int i = 0; i < MAX_PRODUCT_COUNT; ++i)
			{
				GameObject go = Instantiate(m_ElementPrefab, Vector3.zero, Quaternion.identity) as GameObject;

				go.transform.parent = m_ProductRoot.transform;
				go.transform.localScale = Vector3.one;
				UIMonthlyProduct product = go.GetComponent<UIMonthlyProduct>();
				if( product != null )
				{
					product.msgObj = this.gameObject;
					product.day = i + 1;
					product.Apply(curDayCount);
				}

				go.transform.localPosition = new Vector3(x + (i % colmn) * width, y - (i / colmn) * height);
				go.SetActive(true);
				m_ProductList.Add(go);
			}
		}
	}

	/// <summary>
	/// Show adds cells without removing old ones, so this must run before the next Show or the
	/// cells would stack.
	/// </summary>
	private void ClearProduct()
	{
		foreach(GameObject go in m_ProductList)
		{
			Destroy(go);
		}
		
		m_ProductList.Clear();
	}

	private void EnablePanel()
	{
		gameObject.SetActive(true);
	}
	
	private void DiasblePanel()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Only the first element is kept; on null, empty or a null first entry, the previous data and
	/// flag stay as they were.
	/// </summary>
	public void SetupMonthlyProduct(NGCWebAPIMonthlyItem[] monthlyItems, bool isOpenNextPanel)
	{
		if( monthlyItems != null && monthlyItems.Length > 0 && monthlyItems[0] != null )
		{
			m_MonthlyItems = monthlyItems[0];
			m_IsOpenNextPanel = isOpenNextPanel;
		}
	}

	public void BN_OK()
	{
		ClearProduct();
		DiasblePanel();
		OpenNextPanel();
    }

	/// <summary>
	/// The flag is cleared afterwards, so the follow-up pop-up opens only once per Setup. A package
	/// panel whose Startup returns true takes over, and the daily quest is not shown here.
	/// </summary>
	private void OpenNextPanel()
	{
		if( m_IsOpenNextPanel == true )
		{
			bool isStartup = false;
			
			if( LobbyMgr.root != null && LobbyMgr.root.packageProductPanel != null )
			{
				isStartup = LobbyMgr.root.packageProductPanel.Startup();
			}
			
			if( isStartup == false && LobbyMgr.root != null && LobbyMgr.root.dailyQuestPanel != null )
			{
				LobbyMgr.root.dailyQuestPanel.Show(NGCGameDocument.Instance.RecommandQuest);
            }
			m_IsOpenNextPanel = false;
		}
	}

	/// <summary>
	/// Returns false and shows nothing when no data was set up.
	/// </summary>
	public bool Show()
	{
		if( m_MonthlyItems != null )
		{
			// Order is zero-based, so Order 4 makes today day 5.
			curDayCount = m_MonthlyItems.Order + 1;

			CreateProduct();

			foreach (NGCWebAPIMonthlyItem.RewardInfo rewardItem in m_MonthlyItems.Rewards)
			{
				// The count check keeps a reward Order of 30 or more from indexing past the cells.
				if( rewardItem != null && m_ProductList != null && m_ProductList.Count > rewardItem.Order )
				{
					UIMonthlyProduct uiProduct = m_ProductList[rewardItem.Order].GetComponent<UIMonthlyProduct>();
					if( uiProduct != null )
					{
						// With curDayCount 5, rewards with Order 0 to 3 are stamped true and Order
						// 4, today, is stamped false.
						if( curDayCount > rewardItem.Order + 1 )
						{
							uiProduct.Stamp(true);
                        }
						else
						{
							uiProduct.Stamp(false);
                        }
                    }
					// The title is filled only from today's reward, with its day number and
					// amount.
					if( m_MonthlyItems.Order == rewardItem.Order )
					{
						m_laTitle.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_MontlyJewel_Count, rewardItem.Order + 1, rewardItem.ItemAmount);
					}
                }
            }
			EnablePanel();
			return true;
        }

		return false;
	}
}
