/*
 * Provides the boss variant of the monster, whose only change is its HP-change hook. Every HP
 * change sends current and max HP to the boss gauge, without the base class's boss-condition
 * update or IS_BOSS check.
 */
using UnityEngine;


[AddComponentMenu("BS/Object/ComBSMonsterBoss")]
public class ComBSMonsterBoss : ComBSMonster
{
    //////////////////////////////////////////////////////////////// Property
    #region Public Property

    #endregion
    //////////////////////////////////////////////////////////////// Protected, Private Variable
    #region Protected, Private Variable

    #endregion
    //////////////////////////////////////////////////////////////// Override
    #region Override

    protected override void OnChangeHP(int changeHP)
    {
        // Runs on every HP change, whatever the DB IS_BOSS value is.
        NGCUIInGamePanelPlay.root.SetBossHP( curHitPoint, maxHitPoint );
    }
    #endregion
    //////////////////////////////////////////////////////////////// Unity Life cycle
    #region MonoBehaviour

    #endregion
    //////////////////////////////////////////////////////////////// Public Interface
    #region Public Interface

    #endregion
    //////////////////////////////////////////////////////////////// Script Anation
    #region Animation

    #endregion
}
