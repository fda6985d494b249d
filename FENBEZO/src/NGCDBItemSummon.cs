/*
 * Serializable summon item row. It holds up to five material ID and count pairs, a fame and random
 * box reward, summon type enums and a flag for whether only one summon is allowed.
 */
using System;

[Serializable]
public class NGCDBItemSummon
{
    public int ID;
    public int LEVEL;
    public int NAME_TEXT_ID;
    public string ICON_TEXT_ID;
    public string CONTEXT_TEXT_ID;

    // 素材
    public int MATERIAL_ID_1;
    public int MATERIAL_COUNT_1;
    public int MATERIAL_ID_2;
    public int MATERIAL_COUNT_2;
    public int MATERIAL_ID_3;
    public int MATERIAL_COUNT_3;
    public int MATERIAL_ID_4;
    public int MATERIAL_COUNT_4;
    public int MATERIAL_ID_5;
    public int MATERIAL_COUNT_5;

    // 報酬
    public int REWARD_FAME;
    /// <summary>
    /// The random box reward is given by ID, next to the fame reward.
    /// </summary>
    public int REWARD_RANDOM_BOX_ID;

    // 召喚タイプ
    public DefineNGCGamePlay.ITEM_SUMMON_TYPE SUMMON_TYPE;

    // 召喚アイテムタイプ
    public DefineNGCGamePlay.ITEM_SUMMON_ITEM_TYPE SUMMON_ITEM_TYPE;

    // 1つだけ召喚可能かフラグ
    public bool IS_ONCE;
}
