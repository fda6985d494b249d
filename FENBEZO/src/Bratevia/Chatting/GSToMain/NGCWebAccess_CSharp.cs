#if UNITY_EDITOR || UNITY_STANDALONE_WIN
using System;
using UnityEngine;

using SolriRel;
using JsonFx.Json;
using FENBEZO;
using FENBEZO.Network;

namespace Bratevia.Chatting.GSToMain
{
	/// <summary>
	/// 공통 요청
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CRequest
	{
		public CRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public byte Type { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public byte SubType { get; set; }
	}	

	/// <summary>
	/// 시스템 메세지
	/// </summary>
	[Serializable]
	public class CPushSystemMessageRequest
	{
		public CPushSystemMessageRequest(byte type, string message, string item)
		{
			Type = type;
			Message = message;
			Item = item;
		}

		public byte Type { get; set; }
		
		public string Message { get; set; }		
		
		public string Item { get; set; }
	}

	/// <summary>
	/// 채팅 캐릭터
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]	
	public class CChattingCharacter
	{
		public CChattingCharacter()
		{
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public Int64 UID { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public Int64 CharacterUID { get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Name { get; set; }		
	}

	/// <summary>
	/// 아이템 획득 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CAcquireItemRequest : CRequest
	{
		public CAcquireItemRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }		
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Item { get; set; }
	}

	/// <summary>
	/// 아이템 인챈트 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CEnchantItemRequest : CRequest
	{
		public CEnchantItemRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }		
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Item { get; set; }
	}

	/// <summary>
	/// 혈원 요청
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public abstract class CGuildRequest : CRequest
	{
		protected CGuildRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character{ get; set; }
	}

	/// <summary>
	/// 혈원 가입 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CJoinGuildRequest : CRequest
	{
		public CJoinGuildRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }		
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string GuildUID { get; set; }
        // gui 에서만 사용
        public int GuildImageVersion { get; set; }
        public string GuildName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 BuffId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int64 EndTime { get; set; }
    }

	/// <summary>
	/// 혈원 농장버프 구매 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CBuyGuildBuffRequest : CGuildRequest
	{
		public CBuyGuildBuffRequest()
		{
			
		}
				
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Int32 BuffId{ get; set; }
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Int64 EndTime{ get; set; }
	}
	

	/// <summary>
	/// 혈원 탈퇴 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CLeaveGuildRequest : CRequest
	{
		public CLeaveGuildRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }
	}

    /// <summary>
    /// 혈원 레벨 변경 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CChagneGuildLevelRequest : CRequest
    {
        public CChagneGuildLevelRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int64 GuildUID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsLevelUp { get; set; }
    }

    /// <summary>
    /// 혈원 운영방침 변경 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CChangeGuildCommentRequest : CGuildRequest
    {
        public CChangeGuildCommentRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment { get; set; }
    }

    /// <summary>
    /// 혈원 사적 가입 조건 변경 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CChangeGuildPrivateCommentRequest : CGuildRequest
    {
        public CChangeGuildPrivateCommentRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment { get; set; }
    }

    /// <summary>
    /// 혈원 공지 변경 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CChangeGuildNotiRequest : CGuildRequest
    {
        public CChangeGuildNotiRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Noti { get; set; }
    }

    /// <summary>
    /// 혈원 이름 변경 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CChangeGuildNameRequest : CGuildRequest
    {
        public CChangeGuildNameRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
    /// <summary>
    /// 혈원 마크 변경 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CChangeGuildImageRequest : CRequest
    {
        public CChangeGuildImageRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CChattingCharacter Character { get; set; }
    }
    /// <summary>
    /// 혈원 추방 시스템 메세지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CBanGuildRequest : CRequest
    {
        public CBanGuildRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CChattingCharacter Character { get; set; }
    }

    /// <summary>
    /// 일반 공지
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CNotiRequest : CRequest
    {
        public CNotiRequest()
        {
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public Int32 TextId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Noti { get; set; }
    }

	/// <summary>
	/// 혈원 소환서 등록 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CCooperationItemRequest : CRequest
	{
		public CCooperationItemRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }		
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string Item { get; set; }
	}
	

	/// <summary>
	/// 군단장 버프 구매 시스템 메세지
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class CLeaderBuyBuffRequest : CRequest
	{
		public CLeaderBuyBuffRequest()
		{
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }
				
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Int32 Buff{ get; set; }
    }
    
    public class CBuyTowerBattleBuffRequest : CRequest
    {
        public CBuyTowerBattleBuffRequest()
        {
        }

        public CChattingCharacter Character { get; set; }
        public Int32 BuffId { get; set; }
    }

	[System.Runtime.Serialization.DataContractAttribute()]
	public class CWorldBossRequest : CRequest
	{
		public CWorldBossRequest()
		{
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public CChattingCharacter Character { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public Int64 Map { get; set; }
	}
}

namespace ChattingProtocol.GSToMain
{
	internal class CSystemMessageRequest
	{
		public CSystemMessageRequest()
		{
		}
	}
}

#endif
