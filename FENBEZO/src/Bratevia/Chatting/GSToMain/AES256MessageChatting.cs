/*
 * E_CATTING_TYPE names a chat announcement category from 1 to 7, and each E_SUB_TYPE_ enum lists
 * the sub-kinds for one category. Categories with only NONE carry no sub-kind. BUY_LEADER_BUFF and
 * GUILD sub-types start at 1, so their default value 0 is not a member.
 */
using System.Xml.Serialization;

namespace Bratevia.Chatting.GSToMain {
	public enum E_CATTING_TYPE {
		ITEM_GET			=	1,
		ITEM_ENCHANT		=	2,
		REGIST_COOPERATION  =	3,
		BUY_LEADER_BUFF		=	4,
		OPEN_WORLD_BOSS		=	5,
		NOTICE				=	6,
		GUILD				=	7,
	}
	
	public enum E_SUB_TYPE_ITEM_GET {
		NONE				= 0,
		SUMMON_PRIVATE		= 1,
		SUMMON_TRUST		= 2,
		SUMMON_COOPERATION	= 3,
		COMPOSITION			= 4,
		MAP_PLAY			= 5,
		RANDOM_BOX			= 6,
		POST				= 7,
	}
	
	public enum E_SUB_TYPE_ITEM_ENCHANT {
		NONE				= 0,
		EQUIP				=	1,	// 값은 근거 없음
	}
	
	public enum E_SUB_TYPE_REGIST_COOPERATION {
		NONE				= 0,
		SCROLL				=	1,	// 값은 근거 없음
	}

	public enum E_SUB_TYPE_BUY_LEADER_BUFF {
		PVP			=	1,
		DEFENCE		=	2,
		BATTLE_TOWER=	3,
	}
	
	public enum E_SUB_TYPE_OPEN_WORLD_BOSS {
		NONE				=	0,
		OPEN				=	1,	// 값은 근거 없음
	}
	
	public enum E_SUB_TYPE_GUILD {
		JOIN				= 1,
		LEAVE 				= 2,
		BAN					= 3,
		CHANGE_COMMENT_LEADER	= 4,
		CHANGE_COMMENT_PRIVATE	= 5,
		CHANGE_NOTY				= 6,
		BUY_BUFF				= 7,
		CHANGE_NAME				= 8,
		CHANGE_IMAGE			= 9,
		LEVEL_CHANGE			= 10,
		INVITED					= 11,
	}
}
