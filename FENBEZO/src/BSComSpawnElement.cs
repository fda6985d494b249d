/*
 * Looks up a monster's database row by type and level when initialized, then builds its unit
 * status, its skill set and, for bosses, a boss change condition, failing as soon as any step
 * fails. On spawn it links itself to the spawned object's ComBSMonster, registers a stage-clearing
 * boss with the scene and story mode, moves the TPS camera onto the monster and sends a tutorial
 * message. BSComSpawnMonInfo carries the looked-up row and the status built from it.
 */
using UnityEngine;
 
public class BSComSpawnMonInfo
{
	public NGCUnitStatus status;
	public NGCDBMonster dbMonster;
}

[AddComponentMenu("BS/Respawn/FLComSpawnElement")]
public class BSComSpawnElement : FLComSpawnElement
{
		public int id;
		public DefineGamePlay.MONSTER_TYPE monType;
		public int level;
		public bool isTPS;
		/// <summary>
		/// Only takes effect when the looked-up monster is a boss.
		/// </summary>
		public bool isStageClearWhenDead;

		/// <summary>
		/// Any value above 0 is sent with the tutorial message after each spawn.
		/// </summary>
		public int m_IDForTutorial; 
		
		private NGCMonAIBossChangeCond bossChangeCond;
		private NGCMonsterSkill monSkill = new NGCMonsterSkill ();
		private BSComSpawnMonInfo monInfo = new BSComSpawnMonInfo ();
		
		public BSComSpawnElement ()
		{
		}

		public BSComSpawnMonInfo MonInfo {
			get {
				return this.monInfo;
			}
		}

		public NGCMonsterSkill MonSkill {
			get {
				return this.monSkill;
			}
		}

		public NGCMonAIBossChangeCond BossChangeCond {
			get {
				return this.bossChangeCond;
			}
		}

		protected override bool OnInitialize ()
		{
				if (!base.OnInitialize ()) {
						return false;
				}
				// Probe record carrying only the key fields, matched against the monster list by
				// NGCDBMonsterComparer.
				NGCDBMonster nGCDBMonster = new NGCDBMonster ();
				nGCDBMonster.MONSTER_PK = (int)this.monType;
				nGCDBMonster.LEVEL = this.level;
				this.monInfo.dbMonster = NGCDataMgr.Instance.DBMonsterListB.Get (nGCDBMonster, new NGCDBMonsterComparer ());
				if (this.monInfo.dbMonster == null) {
						return false;
				}
				this.monInfo.status = new NGCUnitStatus (this.monInfo.dbMonster);
				this.monInfo.status.Initialize (true);
				if (!this.monSkill.InitializeInSpawn (this.monInfo.dbMonster, BSSkillMgr.Instance)) {
						return false;
				}
				// The boss condition is built after monSkill because its setup takes the already
				// initialized skill set.
				if (this.monInfo.dbMonster.IS_BOSS) {
						this.bossChangeCond = new NGCMonAIBossChangeCond ();
						if (!this.bossChangeCond.InitializeInSpawn (this.monInfo.dbMonster, this.monSkill)) {
								return false;
						}
				}
				return true;
		}
		
		protected override void OnSpawn ()
		{
				ComBSMonster component = base.spawnGO.GetComponent<ComBSMonster> ();
				if (component != null) {
				component.SpawnElement = this;
				if (this.monInfo.dbMonster.IS_BOSS && this.isStageClearWhenDead)
				{
						ComBSSceneDataMgr.root.SetBoss (base.spawnGO);
						NGCInGameStoryModeMgr.Instance.InGame.ComBossMon = component;
				}
				if (this.isTPS)
				{
						BSControlMgr.Instance.ChangeTPSCameraView (base.spawnGO.transform);
				}
		}

		// Runs whether or not a ComBSMonster was found on the spawned object.
		if(m_IDForTutorial > 0 && FLComSpawnMgr.root.eventReceiver != null)
		    FLComSpawnMgr.root.eventReceiver.SendMessage("OnCompleteSpawnForTutorial", m_IDForTutorial, SendMessageOptions.DontRequireReceiver); 
		}
		
		protected override void OnDespawn ()
		{
	 
		}
}
