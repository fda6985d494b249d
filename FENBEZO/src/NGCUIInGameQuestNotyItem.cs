/*
 * Fills one quest notification row from a DBQuest: a null quest hides the row, and otherwise the
 * category icon and the localized title are set and the row is shown.
 */
using UnityEngine;

public class NGCUIInGameQuestNotyItem : MonoBehaviour {

    public UISprite spCategoryIcon;
    public UISprite spRewardIcon;
    public UILabel laTitile;
    public UILabel laValue;

    public void SetData(DBQuest dbQuest)
    {
        if (dbQuest == null)
        {
            gameObject.SetActive(false);
            return;
        }

        spCategoryIcon.spriteName = GetIconName(dbQuest.QuestType);
        laTitile.text = SolriRel.FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);

        gameObject.SetActive(true);
    }

    public string GetIconName(int questType)
    {
        // Quest types not listed return an empty name. Item acquire, summon open, growth max and
        // growth action all share one icon name.
        string result = string.Empty;

        switch ((DefineNGCGamePlay.QUEST_TYPE)questType)
        {
            case DefineNGCGamePlay.QUEST_TYPE.CHARACTER_TARGET_ACHIEVE:
                result = "qus_icon01";
                break;
            case DefineNGCGamePlay.QUEST_TYPE.IN_GAME_BATTLE:
                result = "qus_icon02";
                break;
            case DefineNGCGamePlay.QUEST_TYPE.MAP_ATTACK:
                result = "qus_icon03";
                break;
            case DefineNGCGamePlay.QUEST_TYPE.ITEM_ACQUIRE:
                result = "qus_icon04";
                break;
            case DefineNGCGamePlay.QUEST_TYPE.SUMMON_OPEN_COUNT:
                result = "qus_icon04";
                break;
            case DefineNGCGamePlay.QUEST_TYPE.ITEM_GROWTH_MAX_TARGET_ACHIEVE:
                result = "qus_icon04";
                break;
            case DefineNGCGamePlay.QUEST_TYPE.GROWTH_ACTION_COUNT:
                result = "qus_icon04";
                break;
        }

        return result;
    }
}
