/*
 * Draws one item or reward icon and its optional badges. Every init path builds an NGCUIIconData,
 * maps its item type to a layout, and has NGCUIIconFactory first Create and then Change that
 * layout on this component. It then shows the object, hides the up/down badge and hooks drag
 * scrolling to the nearest ancestor UIScrollView. Badges are reached through iconInfo by
 * IconInfoType, and each accessor checks CheckProcess first, so a call for a badge that was never
 * registered does nothing. SetDepth stacks the child widgets above a base depth, and OnClick
 * passes the game object to the stored callback.
 */
using System;
using UnityEngine;

public class NGCUIIcon : MonoBehaviour
{
	//* ------------------------------------------------------
	//* メンバ変数
	//* ------------------------------------------------------

	private UISprite uiSprite_root;

	public UITexture uiTexture_Icon;
	public PsdLayerSpriteFont uiFont_GrowthLevel;
	public PsdLayerSpriteFont uiFont_Enchant;
	public PsdLayerSpriteFont uiFont_Count;
	public UISprite uiSprite_TopRight;
	public UISprite uiSprite_Lock;
	public UISprite uiSprite_Job;
	public UISprite uiSprite_Mask;
	public UISprite uiSprite_MAX;

	private NGCUIIconData iconData;
	public NGCUIIconData IconData { get { return iconData; } }

	/// <summary>
	/// Holds the badge handlers by IconInfoType; entries come from AddInfo, and ChangeCount adds
	/// the COUNT entry itself when it is missing.
	/// </summary>
	protected NGCAccessIconInfo iconInfo = new NGCAccessIconInfo();

	private NGCItem itemData = null;
	public NGCItem ItemData { get { return itemData; } }

	/// <summary>
	/// Only stored and returned through its property; nothing in this class reads it.
	/// </summary>
	private NGCUIIconFactory.IconLayout backupLayout;
	public NGCUIIconFactory.IconLayout BackupLayout { get { return backupLayout; } set { backupLayout = value; } }

	private NGCUIIconFactory.IconLayout iconLayout;
	public NGCUIIconFactory.IconLayout IconLayout { get { return iconLayout; } }

	private DefineNGCGamePlay.ITEM_TYPE itemType;
	public DefineNGCGamePlay.ITEM_TYPE ItemType { get { return itemType; } }

	private DelegateObjectFunc touchCB = null;

	private UIDragScrollView dragScrollView = null;

	//* ------------------------------------------------------
	//* メンバ関数
	//* ------------------------------------------------------

	public void Release()
	{
		NGCUIIconFactory.RemoveTexture(uiTexture_Icon);
	}

	public void Destroy()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}

	/// <summary>
	/// Only hides the badge objects; the icon data, layout, callback and iconInfo entries are kept.
	/// Any reference may be unassigned, so each one is checked.
	/// </summary>
	public void ResetUI()
	{
		if (uiFont_GrowthLevel != null)
		{
			uiFont_GrowthLevel.gameObject.SetActive(false);
		}
		if (uiFont_Enchant != null)
		{
			uiFont_Enchant.gameObject.SetActive(false);
		}
		if (uiFont_Count != null)
		{
			uiFont_Count.gameObject.SetActive(false);
		}
		if (uiSprite_TopRight != null)
		{
			uiSprite_TopRight.gameObject.SetActive(false);
		}
		if (uiSprite_Lock != null)
		{
			uiSprite_Lock.gameObject.SetActive(false);
		}
		if (uiSprite_Job != null)
		{
			uiSprite_Job.gameObject.SetActive(false);
        }
        if (uiSprite_Mask != null)
        {
            uiSprite_Mask.gameObject.SetActive(false);
        }
        if (uiSprite_MAX != null)
        {
            uiSprite_MAX.gameObject.SetActive(false);
        }
	}


	/// <summary>
	/// Create builds the widgets for the item's real layout, and only afterwards is the layout
	/// switched to UnKnown for items not owned. Change then applies UnKnown with masking off, and
	/// IconLayout reports UnKnown from then on.
	/// </summary>
	public void initDictionary(NGCItem data, DelegateObjectFunc touchCBFunc, bool isOwned)
	{
		itemData = data;

		iconData = new NGCUIIconData();
		iconData.SetData(data);

		itemType = iconData.itemType;
		iconLayout = NGCUIIconFactory.ConvertTypeToLayout(itemType);
		touchCB = touchCBFunc;
		
		NGCUIIconFactory.Create(IconLayout, this);

		if (!isOwned)
		{
			iconLayout = NGCUIIconFactory.IconLayout.UnKnown;
		}

		NGCUIIconFactory.Change(IconLayout, this, false);

		SetActive(true);
		OffUpDown();
		SetDragScrollView(null);
	}

	public void init(NGCItem data, DelegateObjectFunc touchCBFunc = null , bool isMask = false)
	{
		itemData = data;

		// This local hides the field; the overload below copies it into a fresh field instance.
		// Only this overload and initDictionary set itemData, so the other init paths keep
		// whatever itemData held before.
		NGCUIIconData iconData = new NGCUIIconData();
		iconData.SetData(data);

		init(iconData, touchCBFunc, isMask);
	}

	public void init(DefineNGCGamePlay.E_REWARD_TYPE rewardType, int itemID = -1, DelegateObjectFunc touchCBFunc = null,bool isMask=false)
	{
		DefineNGCGamePlay.ITEM_TYPE type = DefineNGCGamePlay.ITEM_TYPE.ETC;
		string iconName = string.Empty;
		// Filled by GetIconInfo but not used afterwards.
		int max_growth = -1;
		int growth = -1;

		LinkItemIDToDBData.GetIconInfo(itemID, rewardType, out type, out iconName, out max_growth, out growth);

		NGCUIIconData data = new NGCUIIconData();
		data.iconName = iconName;
		// Lock is forced off for icons built from a reward type.
		data.isLock = false;	// ガチャの報酬ダイアログとかでロック付いてるの変
		data.itemType = type;

		init(data, touchCBFunc, isMask);
	}

	public void init(NGCUIIconData data, DelegateObjectFunc touchCBFunc = null, bool isMask = false)
	{
		iconData = new NGCUIIconData();
		iconData.SetData(data);

		itemType = iconData.itemType;
		iconLayout = NGCUIIconFactory.ConvertTypeToLayout(itemType);
		touchCB = touchCBFunc;

		NGCUIIconFactory.Create(IconLayout, this);
		NGCUIIconFactory.Change(IconLayout, this, isMask);

		SetActive(true);
		OffUpDown();
		SetDragScrollView(null);
	}

	/// <summary>
	/// The loop checks for a found scroll view before reading the next parent, so the first
	/// ancestor that has a UIScrollView wins. If there is none, the method returns early, and a
	/// UIDragScrollView from an earlier call keeps its old target.
	/// </summary>
	public void SetDragScrollView(UIScrollView scrollView_ = null)
	{
		UIScrollView scrollView = scrollView_;
		if (scrollView == null)
		{
			Transform parentTransform = this.transform.parent;

			while (parentTransform != null)
			{
				if (scrollView != null)
				{
					break;
				}

				scrollView = parentTransform.GetComponent<UIScrollView>();

				parentTransform = parentTransform.parent;
			}

			if (scrollView == null)
			{
				return;
			}
		}

		// Added only once and reused on later calls, so repeated init never stacks components.
		if (dragScrollView == null)
		{
			dragScrollView = this.gameObject.AddComponent<UIDragScrollView>();
		}

		dragScrollView.scrollView = scrollView;
	}

	public void ChangeIconName(string iconName)
	{
		NGCUIIconFactory.SetTexture(iconName, uiTexture_Icon, null);
	}

	/// <summary>
	/// ChangeCount(12) on an icon without a COUNT badge first registers one showing "0" on
	/// uiFont_Count, then changes it to "12".
	/// </summary>
	public void ChangeCount(int number)
	{
		if (!iconInfo.CheckProcess(NGCAccessIconInfo.IconInfoType.COUNT))
		{
			this.AddInfo(NGCAccessIconInfo.IconInfoType.COUNT, new NGCAccessIconInfoNumber("0", uiFont_Count));
		}

		this.ChangeInfo(NGCAccessIconInfo.IconInfoType.COUNT, number.ToString());
	}

	public void AddInfo(NGCAccessIconInfo.IconInfoType infoType, NGCIconInfo process)
	{
		iconInfo.AddInfo(infoType, process);
	}

	public void IsUp(bool isUp)
	{
		if (iconInfo.CheckProcess(NGCAccessIconInfo.IconInfoType.UP_DOWN))
		{
			iconInfo.GetProcess(NGCAccessIconInfo.IconInfoType.UP_DOWN).IsUp(isUp);
		}
	}

	public void OffUpDown()
	{
		this.SetActive(NGCAccessIconInfo.IconInfoType.UP_DOWN, false);
	}

	public void ChangeInfo(NGCAccessIconInfo.IconInfoType infoType, string info)
	{
		if (iconInfo.CheckProcess(infoType))
		{
			iconInfo.GetProcess(infoType).ChangeInfo(info);
		}
	}

	public void IsLock(bool isLock)
	{
		if (iconInfo.CheckProcess(NGCAccessIconInfo.IconInfoType.LOCK))
		{
			iconInfo.GetProcess(NGCAccessIconInfo.IconInfoType.LOCK).IsLock(isLock);
		}
	}

	/// <summary>
	/// Returns its argument unchanged, so callers can use the call inside a condition.
	/// </summary>
	public bool IsMax(bool isMax)
	{
		this.SetActive(NGCAccessIconInfo.IconInfoType.MAX, isMax);
		return isMax;
	}

	public void SetActive(NGCAccessIconInfo.IconInfoType infoType, bool isActive)
	{
		if (iconInfo.CheckProcess(infoType))
		{
			iconInfo.GetProcess(infoType).SetActive(isActive);
		}
	}

	public void SetActive(bool isActive)
	{
		this.gameObject.SetActive(isActive);
	}

	/// <summary>
	/// With depth 10 the layers become root 10, icon 11, top right 12, lock 13, job 14, mask 15,
	/// growth 16, enchant 17, count 18 and MAX 19. Icons sharing a panel need base depths at least
	/// 10 apart to avoid interleaving. The root sprite is looked up once and cached.
	/// </summary>
	public void SetDepth(int depth)
	{
		if (uiSprite_root == null)
		{
			uiSprite_root = this.gameObject.GetComponent<UISprite>();
		}
		if (uiSprite_root != null)
		{
			uiSprite_root.depth = depth;
		}

		if (uiTexture_Icon != null)
		{
			uiTexture_Icon.depth = depth + 1;
		}

		if (uiSprite_TopRight != null)
		{
			uiSprite_TopRight.depth = depth + 2;
		}

		if (uiSprite_Lock != null)
		{
			uiSprite_Lock.depth = depth + 3;
		}

		if (uiSprite_Job != null)
		{
			uiSprite_Job.depth = depth + 4;
		}

        if (uiSprite_Mask != null)
        {
            uiSprite_Mask.depth = depth + 5;
        }

		if (uiFont_GrowthLevel != null)
		{
			uiFont_GrowthLevel.depth = depth + 6;
		}

		if (uiFont_Enchant != null)
		{
			uiFont_Enchant.depth = depth + 7;
		}

		if (uiFont_Count != null)
		{
			uiFont_Count.depth = depth + 8;
		}

        if (uiSprite_MAX != null)
        {
            uiSprite_MAX.depth = depth + 9;
        }
	}

	/// <summary>
	/// Called by NGUI on a tap. The global button lock is checked first, and a disabled component
	/// ignores taps even when the message still arrives.
	/// </summary>
	void OnClick()
	{
        // All lock button payment property.
        if (UIButtonMessage.LockAllButtons)
        {
            return;
        }

		if (enabled && touchCB != null)
		{
			touchCB(this.gameObject);
		}
	}
}
