/*
 * Builds a chain of up to four linked skills from one BSDBSkillLink row, each found in BSSkillMgr
 * and pointed back at this link. A slot counts as learned when the level meets its need level and
 * the slot before it is learned; unlearned slots wait in a closed list until LevelUp opens them.
 * It tracks the learned count, the last learned item and a preview item for the next slot, and
 * keeps an enchant level in an ObscuredInt.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class BSSkillLink
{
		private List<BSSkillLinkItem> linkList = new List<BSSkillLinkItem> ();
		private List<BSSkillLinkItem> closedSkillList = new List<BSSkillLinkItem> ();
		private BSDBSkillLink dbSkillLink;
		private int linkCount;
		private BSSkillLinkItem lastSkillLinkItem;
		private BSSkillLinkItem nextSkillLinkItem;
		private ObscuredInt m_enchantLevel;

		public int enchantLevel
		{
			get{ return (int)m_enchantLevel; }
			set{ 
				// The crypto key is renewed on the stored value before the new value is written.
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_enchantLevel, true);
				m_enchantLevel = value; 
			}
		}

		public bool IsLearn ()
		{
			// Reports only whether the first slot is learned; an empty chain counts as not
			// learned.
			if (this.linkList.Count == 0 || !this.linkList [0].IsLearn) {
				return false;
			}
			return true;
		}

		public BSSkillLinkItem LastSkillLinkItem {
			get {
				return this.lastSkillLinkItem;
			}
		}

		public BSSkillLinkItem NextSkillLinkItem {
			get {
				return this.nextSkillLinkItem;
			}
		}

		public int Count {
			get {
				return this.linkCount;
			}
		}

		public BSDBSkillLink DBSkillLink {
			get {
				return this.dbSkillLink;
			}
		}

		public List<BSSkillLinkItem> LinkList {
			get {
				return this.linkList;
			}
		}

		public int EnchantLevel
		{
			get{ return enchantLevel; }
			set{ enchantLevel = value; }
		}

		public void EnchantLevelUp() 
		{
			enchantLevel++;
		}

		public void ResetEnchantLevel()
		{
			enchantLevel = 0;
		}

		/// <summary>
		/// Worked case: level 10 with need levels 1, 5, 12 and 20 learns slots 1 and 2, so Count is
		/// 2, LastSkillLinkItem is slot 2, the next item previews slot 3, and slots 3 and 4 go to
		/// the closed list. A negative Skill_ID ends the chain there with true; an ID missing from
		/// skillMgr returns false with the earlier slots already added.
		/// </summary>
		public bool Initialize (BSSkillMgr skillMgr, BSDBSkillLink dbsl, int level)
		{
				this.dbSkillLink = dbsl;
				this.linkCount = 0;
		// Slot 1 has no predecessor, so only the level decides whether it is learned.
		if (dbsl.Skill_ID_1 >= 0) {
						BSSkill skill = skillMgr.Find (dbsl.Skill_ID_1);
			if (skill == null) {
								return false;
						}
			bool isLearn = false;
			if (dbsl.Need_Level_1 <= level) {
								this.linkCount++;
								isLearn = true;
						}
						BSSkillLinkItem linkItem = new BSSkillLinkItem (this, dbsl.Skill_ID_1, skill, 1, isLearn, dbsl.Need_Level_1, dbsl.Skill_Text_Title_ID_1, dbsl.Skill_Text_Content_ID_1, dbsl.Skill_Icon_File_Name_1);
						linkItem.Initialize (dbsl.Skill_CoolTime_1);
						this.linkList.Add (linkItem);
			if (!isLearn) {
								this.closedSkillList.Add (linkItem);
						} else {
								this.lastSkillLinkItem = linkItem;
								// Preview of slot 2, built from slot 2's table fields but wrapping
								// slot 1's BSSkill.
								BSSkillLinkItem nextLinkItem = new BSSkillLinkItem (this, dbsl.Skill_ID_2, skill, 1, isLearn, dbsl.Need_Level_2, dbsl.Skill_Text_Title_ID_2, dbsl.Skill_Text_Content_ID_2, dbsl.Skill_Icon_File_Name_2);
								nextLinkItem.Initialize (dbsl.Skill_CoolTime_2);
								this.nextSkillLinkItem = nextLinkItem;
						}
						skill.SkillLink = this;
				} else {
						return true;
				}
		if (dbsl.Skill_ID_2 >= 0) {
						BSSkill skill2 = skillMgr.Find (dbsl.Skill_ID_2);
			if(skill2 == null) {
								return false;
						}
						bool isLearn2 = false;
			if (this.linkList [0].IsLearn && dbsl.Need_Level_2 <= level) {
								this.linkCount++;
								isLearn2 = true;
						}
						BSSkillLinkItem linkItem2 = new BSSkillLinkItem(this, dbsl.Skill_ID_2, skill2, 2, isLearn2, dbsl.Need_Level_2, dbsl.Skill_Text_Title_ID_2, dbsl.Skill_Text_Content_ID_2, dbsl.Skill_Icon_File_Name_2);
						linkItem2.Initialize(dbsl.Skill_CoolTime_2);
						this.linkList.Add (linkItem2);
			if (!isLearn2) {
								this.closedSkillList.Add (linkItem2);
						} else {
								this.lastSkillLinkItem = linkItem2;
								BSSkillLinkItem nextLinkItem2 = new BSSkillLinkItem (this, dbsl.Skill_ID_3, skill2, 1, isLearn2, dbsl.Need_Level_3, dbsl.Skill_Text_Title_ID_3, dbsl.Skill_Text_Content_ID_3, dbsl.Skill_Icon_File_Name_3);
								nextLinkItem2.Initialize (dbsl.Skill_CoolTime_3);
								this.nextSkillLinkItem = nextLinkItem2;
						}
						skill2.SkillLink = this;
				} else {
						return true;
				}
		if (dbsl.Skill_ID_3 >= 0) {
						BSSkill skill3 = skillMgr.Find (dbsl.Skill_ID_3);
						if (skill3 == null) {
								return false;
						}
						bool isLearn3 = false;
			if (this.linkList [1].IsLearn && dbsl.Need_Level_3 <= level) {
								this.linkCount++;
								isLearn3 = true;
						}
						BSSkillLinkItem linkItem3 = new BSSkillLinkItem (this, dbsl.Skill_ID_3, skill3, 3, isLearn3, dbsl.Need_Level_3, dbsl.Skill_Text_Title_ID_3, dbsl.Skill_Text_Content_ID_3, dbsl.Skill_Icon_File_Name_3);
						linkItem3.Initialize (dbsl.Skill_CoolTime_3);
						this.linkList.Add (linkItem3);
			if (!isLearn3) {
								this.closedSkillList.Add (linkItem3);
						} else {
								this.lastSkillLinkItem = linkItem3;
								BSSkillLinkItem nextLinkItem3 = new BSSkillLinkItem (this, dbsl.Skill_ID_4, skill3, 1, isLearn3, dbsl.Need_Level_4, dbsl.Skill_Text_Title_ID_4, dbsl.Skill_Text_Content_ID_4, dbsl.Skill_Icon_File_Name_4);
								nextLinkItem3.Initialize (dbsl.Skill_CoolTime_4);
								this.nextSkillLinkItem = nextLinkItem3;
						}
						skill3.SkillLink = this;
				} else {
						return true;
				}
		if (dbsl.Skill_ID_4 >= 0) {
						BSSkill skill4 = skillMgr.Find (dbsl.Skill_ID_4);
						if (skill4 == null) {
								return false;
						}
						bool isLearn4 = false;
			if (this.linkList [2].IsLearn && dbsl.Need_Level_4 <= level) {
								this.linkCount++;
								isLearn4 = true;
						}
						BSSkillLinkItem linkItem4 = new BSSkillLinkItem (this, dbsl.Skill_ID_4, skill4, 4, isLearn4, dbsl.Need_Level_4, dbsl.Skill_Text_Title_ID_4, dbsl.Skill_Text_Content_ID_4, dbsl.Skill_Icon_File_Name_4);
						linkItem4.Initialize (dbsl.Skill_CoolTime_4);
						this.linkList.Add (linkItem4);
			if (!isLearn4) {
								this.closedSkillList.Add (linkItem4);
						} else {
								this.lastSkillLinkItem = linkItem4;
								// The last slot has no successor to preview.
								this.nextSkillLinkItem = null;
						}
						skill4.SkillLink = this;
				} else {
						return true;
				}
				return true;
		}

		public BSSkillLinkItem Find (int pos, bool checkLearn)
		{
			// pos is a zero-based index into the chain; out of range gives null.
			if (this.linkList.Count <= pos || pos < 0) {
				return null;
			}
			if (!checkLearn) {
				return this.linkList [pos];
			}
			return (!this.linkList [pos].IsLearn) ? null : this.linkList [pos];
		}

		private void SetSkillCount ()
		{
				int learnedCount = 0;
		// Counts only the unbroken learned run from slot 1, so a learned slot after an unlearned
		// one is not counted.
		while (learnedCount < this.linkList.Count && this.linkList[learnedCount].IsLearn) {
						learnedCount++;
				}
				this.linkCount = learnedCount;
		}

		public void LevelUp (int level, List<BSSkillLinkItem> newLearnSkill)
		{
		// Opens every closed slot whose need level is met, without checking the slot before it.
		// After RemoveAt the index steps back so the item shifted into place is examined, and the
		// next preview becomes that following closed item or null. Example: with slots 3 and 4
		// closed at need levels 12 and 20, LevelUp(13) opens slot 3, makes Count 3 and previews
		// slot 4.
		for (int i = 0; i < this.closedSkillList.Count; i++) {
			if (level >= this.closedSkillList[i].NeedLevel) {
				this.closedSkillList[i].IsLearn = true;
				this.lastSkillLinkItem = this.closedSkillList[i];
				this.SetSkillCount();
				newLearnSkill.Add(this.closedSkillList[i]);
				this.closedSkillList.RemoveAt(i);
				this.nextSkillLinkItem = (i < this.closedSkillList.Count) ? this.closedSkillList[i] : null;
				i--;
			}
		}
		}

		public bool HaveCoolTime ()
		{
			// Every skill type except GENERAL is treated as having a cooldown.
			return this.dbSkillLink.Skill_Type != DefineNGCGamePlay.SKILL_TYPE.GENERAL;
		}
}
