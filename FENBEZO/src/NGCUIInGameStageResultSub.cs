/*
 * Plays the level-up and quest blocks of the stage result: each setter prepares its block, hands
 * the completion callback to Init, then starts playback from 0.
 */
using UnityEngine;

public class NGCUIInGameStageResultSub : MonoBehaviour {

    public UITimeSchedulePlay m_LevelBlock;                         // UI 연출
    public UITimeSchedulePlay m_QuestBlock;                         // UI 연출

    //level_ : 플레이어의 레벨
    //addSkillPoint_ : 올려질 스킬포인트
    //cbFunc_ : 레벨업콜백
    public void setLevelBlock(int level_, int addSkillPoint_, DelegateObjectFunc cbFunc_)
    {
        // A direct cast throws if the block is another type, so the null check only covers an
        // unassigned reference.
        UITimeSchedulePlay_InGameLvUp islu = (UITimeSchedulePlay_InGameLvUp)m_LevelBlock;
        if (islu != null)
        {
            islu.SetUI(level_, addSkillPoint_);
        }
        
        m_LevelBlock.Init(cbFunc_);
        m_LevelBlock.Play(0);
    }

    public void setQuestBlock(int[] questList, DelegateObjectFunc cbFunc_)
    {
        UITimeSchedulePlay_InGameQuestNoty iqn = (UITimeSchedulePlay_InGameQuestNoty)m_QuestBlock;

        m_QuestBlock.Init(cbFunc_);
        m_QuestBlock.Play(0);
    }
}
