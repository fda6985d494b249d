/*
 * Pairs a reward icon type with a sprite name for inspector lists, and maps a reward type and item
 * ID to an icon type. GetIconType answers directly for gold, jewel and the two key types. For
 * items it looks at the item type and, for gems, stone pieces and summon scrolls, at a field of
 * the material or summon record.
 */
using UnityEngine;
using static DefineNGCGamePlay;
using System;
using SolriRel;

[Serializable]
public class UIQuestRewardIconName
{
    /// <summary>
    /// The values are explicit because Unity stores serialized enum fields by number, so
    /// renumbering would change what saved lists mean.
    /// </summary>
    public enum QUEST_REWARD_ICON_TYPE
    {
        NONE = 0,
        GOLD = 1,
        JEWEL = 2,
        BOSS_KEY = 3,
        SPECIAL_KEY = 4,
        ENCHAN_STONE = 5,
        SUMMON_WEAPON = 6,
        SUMMON_ARMOR = 7,
        SUMMON_JINN = 8,
        POWDER_RED = 9,
        POWDER_BLUE = 10,
        POWDER_BLACK = 11,
        POWDER_GREEN = 12,
        PIECE_RED = 13,
        PIECE_BLUE = 14,
        PIECE_BLACK = 15,
        PIECE_GREEN = 16,
        FAME_MEDAL = 17,
    }

    public string m_IconName;
    public QUEST_REWARD_ICON_TYPE m_IconType;


    /// <summary>
    /// RewardType이 ITEM일 경우 ItemType에 따라 분류.
    /// </summary>
    public static QUEST_REWARD_ICON_TYPE GetIconType(E_REWARD_TYPE rewardType, int itemID)
    {
        if (rewardType == E_REWARD_TYPE.GOLD)
        {
            return QUEST_REWARD_ICON_TYPE.GOLD;
        }
        else if (rewardType == E_REWARD_TYPE.ITEM)
        {
            ITEM_TYPE eItemType = LinkItemIDToDBData.GetItemType(itemID);
            if (eItemType == ITEM_TYPE.GEM)
            {
                DBMaterial dbMaterial = NGCDataMgr.Instance.DBNMaterialDic.Get(itemID);
                // Material Index 1 to 4 picks the red, blue, black or green powder, and other
                // values fall through to NONE. The record must exist in the material table.
                switch(dbMaterial.Index)
                {
                    case 1: return QUEST_REWARD_ICON_TYPE.POWDER_RED;
                    case 2: return QUEST_REWARD_ICON_TYPE.POWDER_BLUE;
                    case 3: return QUEST_REWARD_ICON_TYPE.POWDER_BLACK;
                    case 4: return QUEST_REWARD_ICON_TYPE.POWDER_GREEN;
                }
            }
            else if (eItemType == ITEM_TYPE.STONE_PIECE)
            {
                DBMaterial dbMaterial = NGCDataMgr.Instance.DBNMaterialDic.Get(itemID);
                // Same index mapping as gems, for the piece icons.
                switch (dbMaterial.Index)
                {
                    case 1: return QUEST_REWARD_ICON_TYPE.PIECE_RED;
                    case 2: return QUEST_REWARD_ICON_TYPE.PIECE_BLUE;
                    case 3: return QUEST_REWARD_ICON_TYPE.PIECE_BLACK;
                    case 4: return QUEST_REWARD_ICON_TYPE.PIECE_GREEN;
                }
            }
            else if (eItemType == ITEM_TYPE.SUMMON_SCROLL)
            {
                DBSummon dbSummon = NGCDataMgr.Instance.DBNSummonDic.Get(itemID);
                // SummonItemType 3, 4 and 5 map to the weapon, armor and jinn summon icons; other
                // values give NONE.
                switch (dbSummon.SummonItemType)
                {
                    case 3: return QUEST_REWARD_ICON_TYPE.SUMMON_WEAPON;
                    case 4: return QUEST_REWARD_ICON_TYPE.SUMMON_ARMOR;
                    case 5: return QUEST_REWARD_ICON_TYPE.SUMMON_JINN;
                }
            }
            else if (eItemType == ITEM_TYPE.ENCHAN_STONE)
            {
                return QUEST_REWARD_ICON_TYPE.ENCHAN_STONE;
            }
            else if (eItemType == ITEM_TYPE.FAME_MEDAL)
            {
                return QUEST_REWARD_ICON_TYPE.FAME_MEDAL;
            }
        }
        else if (rewardType == E_REWARD_TYPE.JEWEL)
        {
            return QUEST_REWARD_ICON_TYPE.JEWEL;
        }
        else if (rewardType == E_REWARD_TYPE.BOSS_KEY)
        {
            return QUEST_REWARD_ICON_TYPE.BOSS_KEY;
        }
        else if (rewardType == E_REWARD_TYPE.SPECIAL_KEY)
        {
            return QUEST_REWARD_ICON_TYPE.SPECIAL_KEY;
        }


        // Reached by any reward type or item not mapped above, and by unmatched values in the
        // switches.
        return QUEST_REWARD_ICON_TYPE.NONE;
    }
}
