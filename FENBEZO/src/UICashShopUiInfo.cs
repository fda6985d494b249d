/*
 * Serializable entries, filled in the inspector, that map enum types to sprite names and colors.
 * UICashShopElement searches lists of them for the first entry whose type matches.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UICashShopCostIconName
{
    /// <summary>
    /// Values must equal the table's CostType numbers, since the lookup compares them as ints.
    /// </summary>
    public enum CASHSHOP_COST_ICON_TYPE : int
    {
        NONE = -1,
        GOLD = 1,
        JEWEL = 2,
        CASH = 3
    }

    public string m_IconName = null;

    /// <summary>
    /// Checked only for CASH entries, against the table row's CountryCode.
    /// </summary>
    public string m_CountryCode = string.Empty;

    public CASHSHOP_COST_ICON_TYPE m_IconType = CASHSHOP_COST_ICON_TYPE.NONE;
}

[System.Serializable]
public class UICashShopCostText
{
    public int m_TextID = 0;

    public string m_CountryCode = string.Empty;
}

[System.Serializable]
public class UICashShopPropertyIconName
{
    /// <summary>
    /// Table icon attribute numbers are cast directly to this enum.
    /// </summary>
    public enum CASHSHOP_PROPERTY_ICON_TYPE : int
    {
        NONE                = -1,
        FIRE                = 1,
        ICE                 = 2,
        ElECTRICITY         = 3,
        WIND                = 4,
        LIGHT               = 5,
        DARK                = 6,
        ATTACK              = 7,
        DEFENSE             = 8,
        CRITICAL            = 9,
        CURE                = 10,
        STAMINA             = 11,
        AWAKEN              = 12
    }

    public string m_IconName = string.Empty;

    public CASHSHOP_PROPERTY_ICON_TYPE m_IconType = CASHSHOP_PROPERTY_ICON_TYPE.NONE;
}

[System.Serializable]
public class UICashShopItemNameColor
{
    public enum CASHSHOP_ITEM_NAME_COLOR_TYPE : int
    {
        NONE    = -1,
        JEWEL   = 0,
        GOLD    = 1,
        SUMMON  = 2,
        SUPPLIES = 3
    }

    public Color m_NameColor;

    /// <summary>
    /// Left at NONE, an entry is never picked by ApplyItemName, which asks only for the four named
    /// types.
    /// </summary>
    public CASHSHOP_ITEM_NAME_COLOR_TYPE m_ColorType = CASHSHOP_ITEM_NAME_COLOR_TYPE.NONE;
}

[System.Serializable]
public class UICashShopCostColor
{
    public enum CASHSHOP_COST_COLOR_TYPE : int
    {
        NONE    = -1,
        GOLD    = 1,
        JEWEL   = 2,
        CASH    = 3
    }

    public Color m_CostColor;

    public CASHSHOP_COST_COLOR_TYPE m_ColorType = CASHSHOP_COST_COLOR_TYPE.NONE;
}
