using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


	
	public class NGCChaInfo										
	{															
		private const int CAH_BASE_LEVEL = 1;
		
		private string							m_UID;
		private ObscuredInt						m_Level;			// 레벨
		private ObscuredInt						m_Fame;				// 명성치
		private int 						    m_CurBlood;		    // 현재 혈정[스테이지에 들어갈 때 가지고 갈 혈정]
		
		private int 							m_PrevExp;			// 시작 경험치
		private int 							m_ZeroExp;			// 현재 레벨에서 검사할 0 경험치
		private int 							m_Exp;				// 현재 경험치
		private int 							m_MaxExp;			// 현재 레벨의 최대 경험치
		private int								m_NextExp;			// 다음 레벨의 0 경험치

		private int								m_CurSkillPoint;
		
		private string							m_Name;				// 캐릭터 이름
		private string							m_Comment;			// 캐릭터 소개말
		private DefineNGCGamePlay.CHARACTER_CLASS 							m_Class;

		private int								m_ArmorID;
		private int								m_WeaponID;

		private DBCharacter						m_DBCharacter;
		private DBLevel							m_DBLevel;
		
		private NGCUnitStatus					unitStatus;

		private NGCWebAPIUserCharacterVo 		m_WebDBCharacter;

		private int								getExpBeforeLevelUp = 0;
		
		private string							m_guildUID	= string.Empty;
		private int								m_guildSymbolVersion = 0;
		
		public string							GuildUID			{ get { return m_guildUID; } set { m_guildUID = value; } }
		public int								GuildSymbolVersion	{ get { return m_guildSymbolVersion; } set { m_guildSymbolVersion = value; } }
		
		public DBCharacter						DBCharacter		{ get { return m_DBCharacter; } }
		public DBLevel							DBLevel			{ get { return m_DBLevel; } }

		/// <summary>
		/// 시작 경험치
		/// </summary>
		public int								PrevExp			{ get { return m_PrevExp; } }
		
		/// <summary>
		/// 현재 경험치
		/// </summary>
		public int								Exp				{ get { return m_Exp; } set { m_Exp = value; } }
		/// <summary>
		/// 최대 경험치
		/// </summary>
		public int								MaxExp			{ get { return m_MaxExp; } }
		/// <summary>
		/// 레벨
		/// </summary>
		public int								Level			{ get { return (int)m_Level; } set { ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_Level, true);	m_Level = value;  } }
		/// <summary>
		/// 캐릭터 타입
		/// </summary>
		public DefineNGCGamePlay.CHARACTER_CLASS						Class			{ get { return m_DBCharacter.Class; } }
		/// <summary>
		/// 팜
		/// </summary>
		public int								Fame			{ get { return (int)m_Fame; } set { ComNGCAntiCheatMgr.ApplyNewCryptoKey(m_Fame, true);	m_Fame = value;  } }
		/// <summary>
		/// 이름
		/// </summary>
		public string							Name			{ get { return m_Name; } }
		/// <summary>
		/// 코멘트
		/// </summary>
		public string							Comment			{ get { return m_Comment; } }
		/// <summary>
		/// 다음 레벨로 넘어가기 까지 경험치 비율
		/// </summary>
		public float							GetExpAmountNextLevelUp()
		{
			return DefineNGCGamePlay.GET_EXP_AMOUNT( Exp, m_ZeroExp, m_NextExp );
		}

		/// <summary>
		/// 현재 혈정 [ stageEntry 전용 ]
		/// </summary>
		public int								CurBlood  		{ get { return m_CurBlood; } set { m_CurBlood = value; } }
		/// <summary>
		/// 스테이터스 값
		/// </summary>
		public NGCStatus							Status			{ get { return unitStatus.Status; } }
		public NGCUnitStatus						UnitStatus		{ get { return unitStatus; } }

		/// <summary>
		/// 캐릭터 고유 번호
		/// </summary>
		public string							UID				{ get { return m_UID; } }

		/// <summary>
		/// 다음 레벨로 넘어가기 까지 필요 경험치
		/// </summary>
		public int								RemainExp()
		{
			return 1;
		}

		/// <summary>
		/// 명성 설정
		/// </summary>
		public void 							SetFame( int fame )
		{
			Fame = fame; 
		}
		
		/// <summary>
		/// 캐릭터 이름 설정
		/// </summary>
		public void								SetName( string name )
		{
			m_Name = name; 
		}
		
		/// <summary>
		/// 캐릭터 소개 멘트 설정
		/// </summary>
		public void								SetComment( string comment )
		{
			m_Comment = comment;
		}

	/// <summary>
	/// 초기화
	/// </summary>
	public bool								Initialize( NGCWCFWebAPICharacterVo webDBCharacter ,string guildUID,int guildSymbolVersion )
	{	
		m_guildUID = guildUID;
		m_guildSymbolVersion = guildSymbolVersion;

		// 새롭게 데이타 갱신
		Level = webDBCharacter.Level;																	// 레벨    
		m_Exp = webDBCharacter.Exp;																		// 경험치  
		Fame = (int)webDBCharacter.Fame;																// 팜
		m_Class = (DefineNGCGamePlay.CHARACTER_CLASS) webDBCharacter.Job;									// 캐릭터 타입  
		m_UID = webDBCharacter.CharacterUID;															// 캐릭터 고유 번호
		m_Name = webDBCharacter.Name;																	// 캐릭터 이름
		m_Comment = webDBCharacter.Comment;																// 코멘트	
		m_DBCharacter = NGCDataMgr.Instance.DBNCharacterDic.Get( (int)m_Class ); 						// 캐릭터 타입 정보
		
		// 레벨에 관한 값 구하기
		SetMaxExpAndDBLevel();

		unitStatus = new NGCUnitStatus( m_DBLevel, m_DBCharacter );
		unitStatus.Initialize(true);
		unitStatus.SetDBCharacter(m_DBCharacter);
		return true;
	}

	private void							SetMaxExpAndDBLevel()
	{
		// 현재 레벨의 최대 경험치값 및 DBLevel을 구한다.	

			// 레벨1은 예외로 처리
			if (Level > CAH_BASE_LEVEL) {
				DBLevel preLevel;
				try
				{
					preLevel = NGCDataMgr.Instance.DBNLevelListB.Get( new DBLevel( m_Class, Level-1 ), new DBLevelComparer() );
					m_DBLevel = NGCDataMgr.Instance.DBNLevelListB.Get( new DBLevel( m_Class, Level ), new DBLevelComparer() );
					m_ZeroExp = preLevel.FullExp + 1; 
					m_MaxExp = m_DBLevel.FullExp; 
					m_NextExp = m_MaxExp + 1;
				}
				catch(System.Exception)
				{
					Bugsnag.Notify(new System.Exception(string.Format("[{0}],job.{1},lv.{2}", Name , m_Class, Level)));
				}
			} 
			else {
				m_DBLevel = NGCDataMgr.Instance.DBNLevelListB.Get( new DBLevel( m_Class, Level ), new DBLevelComparer() );
			
				m_ZeroExp = 0;
				m_MaxExp = m_DBLevel.FullExp;
				
				m_NextExp = m_MaxExp + 1;
			}
	}

	public void AddExpBeforeLevelUp(int exp)
	{
		getExpBeforeLevelUp += exp;
	}

	public void LevelUp( NGCWebAPIUserCharacterVo m_WebDBCharacter )
	{	
		this.m_WebDBCharacter = m_WebDBCharacter;

		getExpBeforeLevelUp = 0;
	}
	
	
	public void 										SetValueOnStageEntry( NGCWCFWebResultMapStoryEntry webData )
	{
		m_CurBlood = 0;
	}

	public void 										SetValueOnStageClear( NGCWCFWebResultStoryMapClear webData, ref bool outIsLevelUP )
	{
		Fame = webData.Fame;

		// 시작 경험치
		m_PrevExp = m_Exp;
		
		if( Level < webData.Level )
		{
			int addSkillPoint = 0;
			LevelUP( webData.Level, webData.Exp, ref addSkillPoint );
			m_CurSkillPoint += addSkillPoint;

			SetMaxExpAndDBLevel();

			outIsLevelUP = true;
		}
		else
		{
			m_Exp = webData.Exp;

			outIsLevelUP = false;
		}
	}

	public void 										LevelUP( int level, int exp, ref int outGetSkillPoint )
	{
		Level = level;
		m_Exp = exp;
		
		m_DBLevel = NGCDataMgr.Instance.DBNLevelListB.Get( new DBLevel( m_Class, Level ), new DBLevelComparer() );
		m_MaxExp = m_DBLevel.FullExp;
		outGetSkillPoint = m_DBLevel.AddSkillPoint;
	}

	public void SetClassForTutorial(DefineNGCGamePlay.CHARACTER_CLASS chaClass)
	{
		m_Class = chaClass;
	}

	public void SetDBCharacterForTutorial(DBCharacter dbCharacter)
	{
		m_DBCharacter = dbCharacter;
	}

	public void RefreshExecptEquip() {
		unitStatus.RefreshExceptEquipItem (m_DBLevel, m_DBCharacter);
	}

}
