/*
 * Swaps the player's character for a fixed tutorial character and later puts the original back.
 * Apply snapshots level, class, character record, equipped armor and weapon, and the selected
 * active and buff skills into a save object. It then overwrites NGCCharacterMgr's state with the
 * first tutorial entry from the data table. Revert writes the snapshot back and clears it, so
 * IsApply is true only between the two calls. Both paths reapply level stats, re-equip items,
 * rebuild skill links and relock lobby customization.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class NGCChaTutorial
{
    /// <summary>
    /// Non-null only while the tutorial character is applied. Revert reads it without a null check,
    /// so Revert must follow a completed Apply.
    /// </summary>
    private NGCChaTutorialSaveData m_SaveChaData;

    public NGCChaTutorial()
    {
    }

    public bool IsApply
    {
        get
        {
            return (null != m_SaveChaData);
        }
    }

    public void Apply()
    {
        m_SaveChaData = new NGCChaTutorialSaveData();
        m_SaveChaData.m_Level = NGCCharacterMgr.Instance.ChaInfo.Level;
        m_SaveChaData.m_EquipArmor = NGCCharacterMgr.Instance.ChaEquip.Armor;
        m_SaveChaData.m_EquipWeapon = NGCCharacterMgr.Instance.ChaEquip.Weapon;
		m_SaveChaData.m_DBCharacter = NGCCharacterMgr.Instance.ChaInfo.DBCharacter;
        m_SaveChaData.m_Class = NGCCharacterMgr.Instance.ChaInfo.Class;
        // The two active slots (0 and 1) and the buff skill are saved as their DBSkillLink.Order
        // values cast to the skill enums. That is the same form EquipActiveSkill and
        // EquipBuffSkill take back in Revert.
        m_SaveChaData.m_Active1 = (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(0).DBSkillLink.Order;
        m_SaveChaData.m_Active2 = (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(1).DBSkillLink.Order;
        m_SaveChaData.m_Buff = (DefineNGCGamePlay.SKILL_BUFF_TYPE)NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink().DBSkillLink.Order;

        NGCDataTutorialCha cha = null;
        // Only the first entry of the tutorial character list is used.
        cha = NGCDataMgr.Instance.DataVar.tutorial.chaList[0];

        // Character record, class and level are all set before the level-table lookup below, so
        // the lookup matches the tutorial class and level.
        NGCCharacterMgr.Instance.ChaInfo.SetDBCharacterForTutorial(NGCDataMgr.Instance.DBNCharacterDic.Get((int)cha.chaClass));
        NGCCharacterMgr.Instance.ChaInfo.SetClassForTutorial(cha.chaClass);
        NGCCharacterMgr.Instance.ChaInfo.Level = cha.level;

        // Stats are reapplied from the level row matched by class and level. After that, the
        // tutorial's attack-speed and move-speed percentages are added as DEFAULT-bound options on
        // top.
        DBLevel dbLevel = NGCDataMgr.Instance.DBNLevelListB.Get(
            new DBLevel(NGCCharacterMgr.Instance.ChaInfo.Class, NGCCharacterMgr.Instance.ChaInfo.Level),
            new DBLevelComparer());
        NGCCharacterMgr.Instance.ChaInfo.UnitStatus.ApplyLevel(dbLevel, NGCCharacterMgr.Instance.ChaInfo.DBCharacter);
        NGCCharacterMgr.Instance.ChaInfo.UnitStatus.AddOption(
            DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT, DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER, cha.attackSpeedVar
            );
        NGCCharacterMgr.Instance.ChaInfo.UnitStatus.AddOption(
            DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT, DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER, cha.moveSpeedVar
            );

		// Armor and weapon are built from new value objects that carry only the tutorial item IDs.
		NGCWCFWebAPIUserArmorVo armorVo1 = new NGCWCFWebAPIUserArmorVo();
		armorVo1.ID = cha.equipArmorID;
		NGCItemArmor armor = NGCItem.CreateArmor(armorVo1);
		NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, armor, false, null);
		
		NGCWCFWebAPIUserWeaponVo weaponVo1 = new NGCWCFWebAPIUserWeaponVo();
		weaponVo1.ID = cha.equipWeaponID;
		NGCItemWeapon weapon = NGCItem.CreateWeapon(weaponVo1);
        NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, weapon, false, null);

		// Skill links are rebuilt for the new class before any skill is equipped. If rebuilding
		// fails, the error code is reported and the method returns with the character already
		// swapped and the snapshot still held.
		if (false == NGCCharacterMgr.Instance.ChaSkillTree.MakeSkillLink())
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.TUTORIAL_FAIL_SET_SKILL, null, null);
			return ;
        }

        NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill(cha.active1, 0);
        NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill(cha.active2, 1);
        NGCCharacterMgr.Instance.ChaSkillTree.EquipBuffSkill(cha.buff);
        
        NGCGameDocument.Instance.ChaCustomization.LockAtLobby();
    }

    public void Revert()
    {
        // Level, character record and class are restored before the level-table lookup, which keys
        // on class and level.
        NGCCharacterMgr.Instance.ChaInfo.Level = m_SaveChaData.m_Level;
        NGCCharacterMgr.Instance.ChaInfo.SetDBCharacterForTutorial(m_SaveChaData.m_DBCharacter);
        NGCCharacterMgr.Instance.ChaInfo.SetClassForTutorial(m_SaveChaData.m_Class);

        DBLevel dbLevel = NGCDataMgr.Instance.DBNLevelListB.Get(
            new DBLevel(NGCCharacterMgr.Instance.ChaInfo.Class, NGCCharacterMgr.Instance.ChaInfo.Level),
            new DBLevelComparer());
        NGCCharacterMgr.Instance.ChaInfo.UnitStatus.ApplyLevel(dbLevel, NGCCharacterMgr.Instance.ChaInfo.DBCharacter);

        // The saved armor and weapon objects themselves are re-equipped, not rebuilt from IDs.
        NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, m_SaveChaData.m_EquipArmor, false, null);
        NGCCharacterMgr.Instance.ChaEquip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, m_SaveChaData.m_EquipWeapon, false, null);

        // On failure this returns before the snapshot is cleared, so IsApply stays true.
        if (false == NGCCharacterMgr.Instance.ChaSkillTree.MakeSkillLink())
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineError.ERROR_NO.TUTORIAL_FAIL_SET_SKILL, null, null);
			return ;
        }
        NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill(m_SaveChaData.m_Active1, 0);
        NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill(m_SaveChaData.m_Active2, 1);
        NGCCharacterMgr.Instance.ChaSkillTree.EquipBuffSkill(m_SaveChaData.m_Buff);
        
        // Clearing the snapshot makes IsApply false again and lets a later Apply take a fresh
        // snapshot.
        m_SaveChaData = null;

        NGCGameDocument.Instance.ChaCustomization.LockAtLobby();
    }
}
