using UnityEngine;
using static DefineNGCGamePlay;
using System;

[Serializable]
public class UIQuestIcon {
    public enum QUEST_ICON_TYPE
    {
        NONE = -1,
        TYPE_CHARACTER = 0,   // 캐릭터 퀘스트 타입
        TYPE_IN_GAME,                // 전투시 퀘스트 타입
        TYPE_MAP,                    // 스테이지 퀘스트 타입
        TYPE_ITEM,                   // 아이템 퀘스트 타입
        TYPE_SOCIAL,                // 소셜 퀘스트 타입
        TYPE_TROPHY,             // 트로피 퀘스트 타입
        TYPE_GUILD,                  // 길드 퀘스트 타입
        TYPE_PURCHASE,            // 구매 퀘스트 타입
    }

    public UISprite m_IconImg = null;
    public QUEST_ICON_TYPE m_IconType = QUEST_ICON_TYPE.NONE;

    /// <summary>
    /// 퀘스트 타입 -> 아이콘 타입변환.
    /// </summary>
    public static QUEST_ICON_TYPE QuestTypeToQuestIconType(int questType)
    {
        QUEST_ICON_TYPE eIconType = QUEST_ICON_TYPE.NONE;
        switch((QUEST_TYPE)questType)
        {
            case QUEST_TYPE.CHARACTER_TARGET_ACHIEVE:
                eIconType = QUEST_ICON_TYPE.TYPE_CHARACTER;
                break;
            case QUEST_TYPE.IN_GAME_BATTLE:
                eIconType = QUEST_ICON_TYPE.TYPE_IN_GAME;
                break;
            case QUEST_TYPE.MAP_ATTACK:
                eIconType = QUEST_ICON_TYPE.TYPE_MAP;
                break;
            case QUEST_TYPE.ITEM_ACQUIRE:
            case QUEST_TYPE.SUMMON_OPEN_COUNT:
            case QUEST_TYPE.ITEM_GROWTH_MAX_TARGET_ACHIEVE:
            case QUEST_TYPE.GROWTH_ACTION_COUNT:
                eIconType = QUEST_ICON_TYPE.TYPE_ITEM;
                break;
        }
        return eIconType;
    }
}
