/*
 * Skill registry created on first access through Instance. Initialize copies the skill tables from
 * ComBSDBSkillPrefabs into dictionaries keyed by ID, then joins them into one BSSkill per skill
 * row, which Find serves by ID. A missing prefab or a repeated ID stops loading with false and
 * leaves the tables partly filled; Clear empties everything, and calling Initialize again without
 * it fails at the first ID already loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class BSSkillMgr
{
	private static volatile BSSkillMgr instance;

		private ComBSDBSkillPrefabs prefabAll;

		/// <summary>
		/// Set only after both loading steps succeed; Clear resets it.
		/// </summary>
		private bool isInit;

		private Dictionary<int, BSDBSkill> dbSkillHash = new Dictionary<int, BSDBSkill>();
		private Dictionary<int, BSDBSkillInfo> dbSkillInfoHash = new Dictionary<int, BSDBSkillInfo>();
		private Dictionary<int, BSDBSkillFunctionInfo> dbSkillActionFunctionInfoHash = new Dictionary<int, BSDBSkillFunctionInfo>();
		private Dictionary<int, BSDBSkillFunctionInfo> dbSkillFunctionInfoHash = new Dictionary<int, BSDBSkillFunctionInfo>();
		private Dictionary<int, BSDBBuffInfo> dbBuffInfoHash = new Dictionary<int, BSDBBuffInfo>();
		/// <summary>
		/// Kept as a list rather than a dictionary, so skill link rows are stored without any ID
		/// check.
		/// </summary>
		private List<BSDBSkillLink> dbSkillLinkList = new List<BSDBSkillLink>();
private Dictionary<int, DBSkillStiff> dbSkillStiffHash = new Dictionary<int, DBSkillStiff>();

		private Dictionary<int, BSSkill> skillHash = new Dictionary<int, BSSkill>();

		private BSSkillMgr ()
		{
		}

		public static BSSkillMgr Instance {
			get {
				// The instance is created on first read and kept afterwards; Clear empties its
				// tables but does not drop it.
				if (instance == null) {
					instance = new BSSkillMgr ();
				}
				return BSSkillMgr.instance;
			}
		}

		public bool IsInit {
			get {
				return this.isInit;
			}
		}

		public List<BSDBSkillLink> DBSkillLinkList {
			get {
				return this.dbSkillLinkList;
			}
		}

		public Dictionary<int, BSDBSkillFunctionInfo> DBSkillFunctionInfoHash {
			get {
				return this.dbSkillFunctionInfoHash;
			}
		}

		public Dictionary<int, BSDBBuffInfo> DBBuffInfoHash {
			get {
				return this.dbBuffInfoHash;
			}
		}

		public bool Initialize (ComBSDBSkillPrefabs prefabAll)
		{
			// A null prefab set fails before anything is stored.
			if (prefabAll == null) {
				return false;
			}
			this.prefabAll = prefabAll;
			if (!this.MakeData (this.prefabAll)) {
				return false;
			}
			if (!this.MakeBSSkill ()) {
				return false;
			}
			this.isInit = true;
			return true;
		}

		public void Clear ()
		{
			this.isInit = false;
			this.dbSkillHash.Clear ();
			this.dbSkillInfoHash.Clear ();
			this.dbSkillActionFunctionInfoHash.Clear ();
			this.dbSkillFunctionInfoHash.Clear ();
			this.dbBuffInfoHash.Clear ();
			this.dbSkillLinkList.Clear ();
			this.dbSkillStiffHash.Clear ();
			this.skillHash.Clear ();
		}

		private bool MakeData (ComBSDBSkillPrefabs prefabAll)
		{
			// The listed prefabs are checked before any data is copied, so a missing one leaves
			// the tables as they were.
			if (prefabAll.skillPrefab == null) {
				return false;
			}
			if (prefabAll.skillInfoPrefab == null) {
				return false;
			}
			if (prefabAll.skillFunctionInfoPrefab == null) {
				return false;
			}
			if (prefabAll.buffInfoPrefab == null) {
				return false;
			}
			if (prefabAll.skillTreePrefab == null) {
				return false;
			}
			if (prefabAll.skillLinkPrefab == null) {
				return false;
			}
			if (prefabAll.skillStiffPrefab == null) {
				return false;
			}
			// Each table rejects a repeated ID by failing the whole load; rows added before the
			// repeat stay in place.
			foreach (BSDBSkill dbSkill in prefabAll.skillPrefab.datas) {
			if (!this.dbSkillHash.ContainsKey (dbSkill.ID)) {
								this.dbSkillHash.Add (dbSkill.ID, dbSkill);
						} else {
								return false;
						}
				}
			foreach (BSDBSkillInfo skillInfo in prefabAll.skillInfoPrefab.datas) {
			if (!this.dbSkillInfoHash.ContainsKey (skillInfo.ID)) {
								this.dbSkillInfoHash.Add (skillInfo.ID, skillInfo);
						} else {
								return false;
						}
				}
			foreach (BSDBSkillFunctionInfo actionFunctionInfo in prefabAll.skillActionFunctionInfoPrefab.datas) {
			if (!this.dbSkillActionFunctionInfoHash.ContainsKey (actionFunctionInfo.ID)) {
								this.dbSkillActionFunctionInfoHash.Add (actionFunctionInfo.ID, actionFunctionInfo);
						} else {
								return false;
						}
				}
			foreach (BSDBSkillFunctionInfo functionInfo in prefabAll.skillFunctionInfoPrefab.datas) {
			if (!this.dbSkillFunctionInfoHash.ContainsKey (functionInfo.ID)) {
								this.dbSkillFunctionInfoHash.Add (functionInfo.ID, functionInfo);
						} else {
								return false;
						}
				}
			foreach (BSDBBuffInfo buffInfo in prefabAll.buffInfoPrefab.datas) {
			if (!this.dbBuffInfoHash.ContainsKey (buffInfo.ID)) {
								this.dbBuffInfoHash.Add (buffInfo.ID, buffInfo);
						} else {
								return false;
						}
				}
		// The stiffness table is read from dataInfoList rather than datas.
		foreach (DBSkillStiff stiff in prefabAll.skillStiffPrefab.dataInfoList)
		{
			if (!this.dbSkillStiffHash.ContainsKey (stiff.ID))
			{
								this.dbSkillStiffHash.Add (stiff.ID, stiff);
						}
						else
						{
								return false;
						}
				}
				this.dbSkillLinkList.AddRange (prefabAll.skillLinkPrefab.datas);
				return true;
		}

		private bool MakeBSSkill ()
		{
			// A skill whose Skill_Info_ID is not in the info table is still built, with every
			// joined part null and no apply functions.
			foreach (BSDBSkill current in this.dbSkillHash.Values) {
				int iD = current.ID;
				BSDBSkillInfo skillInfo = null;
				BSDBSkillFunctionInfo actionFunction = null;
				BSDBBuffInfo buffInfo = null;
				List<BSDBSkillFunctionInfo> list = new List<BSDBSkillFunctionInfo> ();
				BSDBBuffInfo toggleBuffInfo = null;
				DBSkillStiff skillStiff = null;
			if (this.dbSkillInfoHash.ContainsKey (current.Skill_Info_ID)) {
					skillInfo = this.dbSkillInfoHash[current.Skill_Info_ID];
				if (this.dbSkillActionFunctionInfoHash.ContainsKey (skillInfo.Action_Function_ID)) {
							actionFunction = this.dbSkillActionFunctionInfoHash[skillInfo.Action_Function_ID];
					}
				if (this.dbBuffInfoHash.ContainsKey (skillInfo.Action_Buff_ID)) {
							buffInfo = this.dbBuffInfoHash[skillInfo.Action_Buff_ID];
					}
				// Apply functions are added in slot order 1 to 4, skipping IDs not in the table,
				// so the list holds zero to four entries.
				if (this.dbSkillFunctionInfoHash.ContainsKey (skillInfo.Apply_Function_ID_1)) {
							list.Add (this.dbSkillFunctionInfoHash[skillInfo.Apply_Function_ID_1]);
					}
				if (this.dbSkillFunctionInfoHash.ContainsKey (skillInfo.Apply_Function_ID_2)) {
							list.Add (this.dbSkillFunctionInfoHash[skillInfo.Apply_Function_ID_2]);
					}
				if (this.dbSkillFunctionInfoHash.ContainsKey (skillInfo.Apply_Function_ID_3)) {
							list.Add (this.dbSkillFunctionInfoHash[skillInfo.Apply_Function_ID_3]);
					}
				if (this.dbSkillFunctionInfoHash.ContainsKey (skillInfo.Apply_Function_ID_4)) {
							list.Add (this.dbSkillFunctionInfoHash[skillInfo.Apply_Function_ID_4]);
					}
				if (this.dbBuffInfoHash.ContainsKey (skillInfo.Buff_ID)) {
							toggleBuffInfo = this.dbBuffInfoHash[skillInfo.Buff_ID];
					}
				// Stiffness is keyed by the skill's own ID, not its info ID, and is only looked up
				// when the info row exists.
				if (this.dbSkillStiffHash.ContainsKey (iD)) {
							skillStiff = this.dbSkillStiffHash[iD];
					}
				}
				BSSkill bSSkill = new BSSkill (iD, current, skillInfo, actionFunction, buffInfo, list, toggleBuffInfo, skillStiff);
			// A second skill reporting the same SkillID stops the build with false.
			if (!this.skillHash.ContainsKey (bSSkill.SkillID)) {
					this.skillHash.Add (bSSkill.SkillID, bSSkill);
				} else {
					return false;
				}
			}
			return true;
		}

		public BSSkill Find (int skillID)
		{
			// Unknown IDs give null, as does every ID while the registry is empty.
			if (this.skillHash.ContainsKey (skillID)) {
				return this.skillHash [skillID];
			}
			return null;
		}
}
