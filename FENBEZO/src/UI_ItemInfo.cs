/*
 * Fills a reward slot with a single icon created from a prefab and placed as a child of the slot.
 * The icon can show an item with its count, a reward of another type, a mystery mark or an
 * attendance check. Every setter first creates the icon if it does not exist yet, then sets it up,
 * applies the slot's depth and shows it. Each setter ends by stretching the icon so its texture
 * matches the size of the slot's background sprite.
 */
using UnityEngine;

public class UI_ItemInfo : MonoBehaviour {
	public int depth;
    NGCUIIcon icon;

    public NGCUIIcon Icon
    {
        get { return icon; }
    }
    
    /// <summary>
    /// The icon is made only once, so any prefab passed in a later call is ignored. It starts
    /// hidden until a setter fills it.
    /// </summary>
    void CreateIcon(NGCUIIcon iconPrefab)
    {
        if (null == icon && null != iconPrefab)
        {
            icon = NGCUIIcon.Instantiate(iconPrefab) as NGCUIIcon;
            icon.transform.parent = transform;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one;
            icon.SetActive(false);
        }
    }

    void AdjustSize()
    {
        if (null != icon)
        {
            UISprite background = gameObject.GetComponent<UISprite>();
            if (null != background && icon.uiTexture_Icon != null)
            {
                // Scale makes the texture fill the background, for example an 80-wide sprite over
                // a 160-wide texture gives 0.5.
                float scale_x = (float)background.width / (float)icon.uiTexture_Icon.width;
                float scale_y = (float)background.height / (float)icon.uiTexture_Icon.height;
                icon.transform.localScale = new Vector3(scale_x, scale_y, 1f);
            }
        }
    }

    public void SetItemData(NGCUIIcon iconPrefab, NGCItem item, int itemCount, DelegateObjectFunc touchCBFunc = null)
    {
        CreateIcon(iconPrefab);

        if (null != icon)
        {
            icon.init(item, touchCBFunc);
            icon.SetDepth(depth);
            icon.ChangeCount(itemCount);
            icon.SetActive(true);
            // The count label is shown only for a count above zero.
            icon.SetActive(NGCAccessIconInfo.IconInfoType.COUNT, itemCount > 0 ? true : false);
        }

        AdjustSize();
    }

    public void SetItemData(NGCUIIcon iconPrefab, DefineNGCGamePlay.E_REWARD_TYPE rewardType, int itemID, int itemCount, DelegateObjectFunc touchCBFunc = null)
    {
        CreateIcon(iconPrefab);

        if (null != icon)
        {
            // Item rewards are built from the item table by ID, while other reward types pass the
            // type and ID to the icon directly.
            if (rewardType == DefineNGCGamePlay.E_REWARD_TYPE.ITEM)
            {
                icon.init(NGCItem.CreateItemFromTable(itemID), touchCBFunc);
            }
            else
            {
                icon.init(rewardType, itemID, touchCBFunc);
            }

            icon.SetDepth(depth);
            icon.ChangeCount(itemCount);
            icon.SetActive(true);
            icon.SetActive(NGCAccessIconInfo.IconInfoType.COUNT, itemCount > 0 ? true : false);
        }

        AdjustSize();
    }

    public void SetQuestionMark(NGCUIIcon iconPrefab, int starGrade, int classType)
    {
        CreateIcon(iconPrefab);

        if (null != icon)
        {
            NGCUIIconData iconData = new NGCUIIconData();
            iconData.isLock = false;
            iconData.starGrade = starGrade;
            iconData.grade = 0;
            iconData.itemType = DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL;
            iconData.iconName = "ETC_RANDOM";
            iconData.classType = classType;


            // The count label is left in whatever state an earlier call set.
            icon.init(iconData);
            icon.SetDepth(depth);
            icon.SetActive(true);
        }

        AdjustSize();
    }

    public void SetAttendMark(NGCUIIcon iconPrefab)
    {
        CreateIcon(iconPrefab);

        if (null != icon)
        {
            NGCUIIconData iconData = new NGCUIIconData();
            iconData.itemType = DefineNGCGamePlay.ITEM_TYPE.ETC;
            iconData.iconName = "attend_ok";

            icon.init(iconData);
            icon.SetDepth(depth);
            icon.SetActive(true);
            // The check mark always hides the count label.
            icon.SetActive(NGCAccessIconInfo.IconInfoType.COUNT, false);
        }

        AdjustSize();
    }
}
