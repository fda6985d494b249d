/*
 * Maps an integer type key to a read routine so this protobuf-net TypeModel can deserialize any of
 * 162 types, keys 0 through 161. Deserialize splits the key into blocks of 128 with num / 128. An
 * inner switch then picks the exact key and passes obj and the reader to the Read overload for
 * that key's type. Enum keys go through the _N helpers, which replace a null obj with the enum's
 * default before unboxing. Any key outside 0 to 161 gives null, not an exception.
 */
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class FunMessageSerializer : TypeModel {
	/// <summary>
	/// n alone selects the target type, and obj is cast to that type before Read gets it. A
	/// non-null obj of an unrelated type therefore throws InvalidCastException. A null obj passes
	/// the cast for reference types and reaches Read as null.
	/// </summary>
	protected override object Deserialize(int n, object obj, ProtoReader reader) {
		int num = n;
		// Integer division groups keys into blocks, so 0 to 127 give 0 and 128 to 255 give 1. For
		// example, n = 130 gives 130 / 128 = 1, and the inner switch maps 130 to
		// MoveStartDashInfo. C# division truncates toward zero, so n = -5 also gives 0; it then
		// matches no inner case and ends at the break.
		switch (num / 128) {
		case 0:
			switch (num) {
			case 0:
				return Read((global::funapi.management.maintenance_message.MaintenanceMessage)obj, reader);
			case 1:
				return Read((global::funapi.network.fun_message.FunMessage)obj, reader);
			case 2:
				return Read((global::funapi.network.ping_message.FunPingMessage)obj, reader);
			case 3:
				return Read((global::funapi.service.multicast_message.FunChatMessage)obj, reader);
			case 4:
				return Read((global::funapi.service.multicast_message.FunMulticastMessage)obj, reader);
			case 5:
				// Key 5 is the first enum key. Casting a null object straight to an enum would
				// throw NullReferenceException, so the case calls _5 instead. Keys 6, 10, 11, 14,
				// 15, 24, 27, 28, 58, 59, 60, 76, 84, 85, 91, 95, 99, 100, 138, 146, 149 and 153
				// use the same route.
				return _5(obj, reader);
			case 6:
				return _6(obj, reader);
			case 7:
				return Read((global::elletra.AccessReq)obj, reader);
			case 8:
				return Read((global::elletra.AccessRes)obj, reader);
			case 9:
				return Read((global::elletra.BeginInfo)obj, reader);
			case 10:
				return _10(obj, reader);
			case 11:
				return _11(obj, reader);
			case 12:
				return Read((global::elletra.ChannelInfos)obj, reader);
			case 13:
				return Read((global::elletra.ChannelUsers)obj, reader);
			case 14:
				return _14(obj, reader);
			case 15:
				return _15(obj, reader);
			case 16:
				return Read((global::elletra.ChatChannelChangeReq)obj, reader);
			case 17:
				return Read((global::elletra.ChatChannelChangeRes)obj, reader);
			case 18:
				return Read((global::elletra.ChatInfo)obj, reader);
			case 19:
				return Read((global::elletra.ChatReq)obj, reader);
			case 20:
				return Read((global::elletra.ChattingChannelInfo)obj, reader);
			case 21:
				return Read((global::elletra.ChatXXRes)obj, reader);
			case 22:
				return Read((global::elletra.EachModeAccessReq)obj, reader);
			case 23:
				return Read((global::elletra.EachModeAccessRes)obj, reader);
			case 24:
				return _24(obj, reader);
			case 25:
				return Read((global::elletra.ExitReq)obj, reader);
			case 26:
				return Read((global::elletra.ExitRes)obj, reader);
			case 27:
				return _27(obj, reader);
			case 28:
				return _28(obj, reader);
			case 29:
				return Read((global::elletra.FMBeginReq)obj, reader);
			case 30:
				return Read((global::elletra.FMBeginRes)obj, reader);
			case 31:
				return Read((global::elletra.FMChangeInfo)obj, reader);
			case 32:
				return Read((global::elletra.FMChannelChangeReq)obj, reader);
			case 33:
				return Read((global::elletra.FMChannelChangeRes)obj, reader);
			case 34:
				return Read((global::elletra.FMChannelInfo)obj, reader);
			case 35:
				return Read((global::elletra.FMChannelInfoReq)obj, reader);
			case 36:
				return Read((global::elletra.FMChannelInfoRes)obj, reader);
			case 37:
				return Read((global::elletra.FMInviteDeniedReq)obj, reader);
			case 38:
				return Read((global::elletra.FMInviteDeniedRes)obj, reader);
			case 39:
				return Read((global::elletra.FMMakeRoomReq)obj, reader);
			case 40:
				return Read((global::elletra.FMMakeRoomRes)obj, reader);
			case 41:
				return Read((global::elletra.FMReadyReq)obj, reader);
			case 42:
				return Read((global::elletra.FMReadyRes)obj, reader);
			case 43:
				return Read((global::elletra.FMRoomInfo)obj, reader);
			case 44:
				return Read((global::elletra.FMRoomInviteAnswerReq)obj, reader);
			case 45:
				return Read((global::elletra.FMRoomInviteAnswerRes)obj, reader);
			case 46:
				return Read((global::elletra.FMRoomInviteByMasterRes)obj, reader);
			case 47:
				return Read((global::elletra.FMRoomInviteRejectRes)obj, reader);
			case 48:
				return Read((global::elletra.FMRoomInviteReq)obj, reader);
			case 49:
				return Read((global::elletra.FMRoomInviteRes)obj, reader);
			case 50:
				return Read((global::elletra.FMRoomKickedByMasterInfo)obj, reader);
			case 51:
				return Read((global::elletra.FMRoomKickReq)obj, reader);
			case 52:
				return Read((global::elletra.FMRoomKickRes)obj, reader);
			case 53:
				return Read((global::elletra.FMServerInfoReq)obj, reader);
			case 54:
				return Read((global::elletra.FMServerInfoRes)obj, reader);
			case 55:
				return Read((global::elletra.FMSetRoomSlotInfo)obj, reader);
			case 56:
				return Read((global::elletra.FMSetRoomSlotReq)obj, reader);
			case 57:
				return Read((global::elletra.FMSetRoomSlotRes)obj, reader);
			case 58:
				return _58(obj, reader);
			case 59:
				return _59(obj, reader);
			case 60:
				return _60(obj, reader);
			case 61:
				return Read((global::elletra.GMBeginReq)obj, reader);
			case 62:
				return Read((global::elletra.GMBeginRes)obj, reader);
			case 63:
				return Read((global::elletra.GMEndInfo)obj, reader);
			case 64:
				return Read((global::elletra.GMEndInfos)obj, reader);
			case 65:
				return Read((global::elletra.GMEndReq)obj, reader);
			case 66:
				return Read((global::elletra.GMJoinToRoomReq)obj, reader);
			case 67:
				return Read((global::elletra.GMJoinToRoomRes)obj, reader);
			case 68:
				return Read((global::elletra.GMReadyReq)obj, reader);
			case 69:
				return Read((global::elletra.GMReadyRes)obj, reader);
			case 70:
				return Read((global::elletra.GMSearchingCancelReq)obj, reader);
			case 71:
				return Read((global::elletra.GMSearchingCancelRes)obj, reader);
			case 72:
				return Read((global::elletra.GMSetRoomSlotReq)obj, reader);
			case 73:
				return Read((global::elletra.GMSetRoomSlotRes)obj, reader);
			case 74:
				return Read((global::elletra.GMUserInfoReq)obj, reader);
			case 75:
				return Read((global::elletra.GMUserInfoRes)obj, reader);
			case 76:
				return _76(obj, reader);
			case 77:
				return Read((global::elletra.GTMFinalResultInfo)obj, reader);
			case 78:
				return Read((global::elletra.GTMInfoReq)obj, reader);
			case 79:
				return Read((global::elletra.GTMInfoRes)obj, reader);
			case 80:
				return Read((global::elletra.GTMJoinToRoomReq)obj, reader);
			case 81:
				return Read((global::elletra.GTMJoinToRoomRes)obj, reader);
			case 82:
				return Read((global::elletra.GTMSetRoomSlotReq)obj, reader);
			case 83:
				return Read((global::elletra.GTMSetRoomSlotRes)obj, reader);
			case 84:
				return _84(obj, reader);
			case 85:
				return _85(obj, reader);
			case 86:
				return Read((global::elletra.IMSearchingCancelReq)obj, reader);
			case 87:
				return Read((global::elletra.IMSearchingCancelRes)obj, reader);
			case 88:
				return Read((global::elletra.IMSubscriptReq)obj, reader);
			case 89:
				return Read((global::elletra.IMSubscriptRes)obj, reader);
			case 90:
				return Read((global::elletra.IMUserCountInfo)obj, reader);
			case 91:
				return _91(obj, reader);
			case 92:
				return Read((global::elletra.PvPQuitReq)obj, reader);
			case 93:
				return Read((global::elletra.PvPQuitRes)obj, reader);
			case 94:
				return Read((global::elletra.PvPUserInfos)obj, reader);
			case 95:
				return _95(obj, reader);
			case 96:
				return Read((global::elletra.RoomSlot)obj, reader);
			case 97:
				return Read((global::elletra.RoomUsers)obj, reader);
			case 98:
				return Read((global::elletra.ServerInfos)obj, reader);
			case 99:
				return _99(obj, reader);
			case 100:
				// Keys 5 to 99 read elletra types, and keys 100 to 161 read torromex types,
				// starting with this enum. Keys 0 to 4 read the funapi types above.
				return _100(obj, reader);
			case 101:
				return Read((global::torromex.ActionFailRes)obj, reader);
			case 102:
				return Read((global::torromex.ActionInfo)obj, reader);
			case 103:
				return Read((global::torromex.ActionReq)obj, reader);
			case 104:
				return Read((global::torromex.ActionTerminateInfo)obj, reader);
			case 105:
				return Read((global::torromex.ApplyFunctionInfos)obj, reader);
			case 106:
				return Read((global::torromex.ApplyFunctionTerminateInfo)obj, reader);
			case 107:
				return Read((global::torromex.BuffMaxHPIncreaseInfo)obj, reader);
			case 108:
				return Read((global::torromex.ColliderJudgeReq)obj, reader);
			case 109:
				return Read((global::torromex.DashEndInfo)obj, reader);
			case 110:
				return Read((global::torromex.DashEndReq)obj, reader);
			case 111:
				return Read((global::torromex.DashStartInfo)obj, reader);
			case 112:
				return Read((global::torromex.DashStartReq)obj, reader);
			case 113:
				return Read((global::torromex.DropPeerInfo)obj, reader);
			case 114:
				return Read((global::torromex.EffectInfo)obj, reader);
			case 115:
				return Read((global::torromex.EffectInfos)obj, reader);
			case 116:
				return Read((global::torromex.EndReq)obj, reader);
			case 117:
				return Read((global::torromex.HPInfo)obj, reader);
			case 118:
				return Read((global::torromex.LocationInfo)obj, reader);
			case 119:
				return Read((global::torromex.MatchBeginInfo)obj, reader);
			case 120:
				return Read((global::torromex.MatchEndInfo)obj, reader);
			case 121:
				return Read((global::torromex.MatchProgressInfo)obj, reader);
			case 122:
				return Read((global::torromex.MatchProgressReq)obj, reader);
			case 123:
				return Read((global::torromex.MetamorphosisEnergyChangeInfo)obj, reader);
			case 124:
				return Read((global::torromex.MoveMoveInfo)obj, reader);
			case 125:
				return Read((global::torromex.MoveMoveReq)obj, reader);
			case 126:
				return Read((global::torromex.MoveStartAnicurveInfo)obj, reader);
			case 127:
				// Key 127 is the last key in block 0. A new key of 128 or more has to go in the
				// case 1 block, because 128 / 128 is 1.
				return Read((global::torromex.MoveStartAnicurveReq)obj, reader);
			}
			// Block 0 lists every key from 0 to 127, so only n from -127 to -1 gets here. Control
			// then falls to the final return null.
			break;
		case 1:
			// Block 1 lists only 128 through 161, so 162 to 255 fall through to the break and
			// null. A new key of 162 needs a case here, and a key of 256 or more also needs a new
			// outer case 2.
			switch (num) {
			case 128:
				return Read((global::torromex.MoveStartBePulledInfo)obj, reader);
			case 129:
				return Read((global::torromex.MoveStartBePulledReq)obj, reader);
			case 130:
				return Read((global::torromex.MoveStartDashInfo)obj, reader);
			case 131:
				return Read((global::torromex.MoveStartDashReq)obj, reader);
			case 132:
				return Read((global::torromex.MoveStartGenInfo)obj, reader);
			case 133:
				return Read((global::torromex.MoveStartGenReq)obj, reader);
			case 134:
				return Read((global::torromex.MoveStopInfo)obj, reader);
			case 135:
				return Read((global::torromex.MoveStopReq)obj, reader);
			case 136:
				return Read((global::torromex.MoveStopRightNowInfo)obj, reader);
			case 137:
				return Read((global::torromex.MoveStopRightNowReq)obj, reader);
			case 138:
				return _138(obj, reader);
			case 139:
				return Read((global::torromex.PeerLatencyInfo)obj, reader);
			case 140:
				return Read((global::torromex.PeerLatencyInfos)obj, reader);
			case 141:
				return Read((global::torromex.PeerLatencyReq)obj, reader);
			case 142:
				return Read((global::torromex.PingReq)obj, reader);
			case 143:
				return Read((global::torromex.PongRes)obj, reader);
			case 144:
				return Read((global::torromex.PositionUpdateReq)obj, reader);
			case 145:
				return Read((global::torromex.ProgressInfos)obj, reader);
			case 146:
				return _146(obj, reader);
			case 147:
				return Read((global::torromex.PVP_AccessReq)obj, reader);
			case 148:
				return Read((global::torromex.PVP_AccessRes)obj, reader);
			case 149:
				return _149(obj, reader);
			case 150:
				return Read((global::torromex.PVP_ExitReq)obj, reader);
			case 151:
				return Read((global::torromex.PVP_ExitRes)obj, reader);
			case 152:
				return Read((global::torromex.RevivalInfo)obj, reader);
			case 153:
				return _153(obj, reader);
			case 154:
				return Read((global::torromex.UserInfo)obj, reader);
			case 155:
				return Read((global::torromex.UserInfos)obj, reader);
			case 156:
				return Read((global::torromex.UserTransform)obj, reader);
			case 157:
				return Read((global::torromex.UseSkillReq)obj, reader);
			case 158:
				return Read((global::torromex.UseSkillReqInfo)obj, reader);
			case 159:
				return Read((global::torromex.Vector2)obj, reader);
			case 160:
				return Read((global::torromex.Vector3)obj, reader);
			case 161:
				// Key 161 is the highest key handled, which makes the total 162 keys with no gaps.
				return Read((global::torromex.Vector4)obj, reader);
			}
			break;
		}
		// Also reached when the outer switch matches no block, for n of -128 or less or n of 256
		// or more. An unknown key gives null instead of throwing, so an unknown type shows up only
		// as a null result.
		return null;
	}
	/// <summary>
	/// Serves key 5. A null obj is replaced with default(ACCESS_RESULT_TYPE), the value whose
	/// underlying number is 0, before Read is called. A non-null obj is unboxed as it is. Being
	/// internal static, the helper can be called outside Deserialize with the same null handling.
	/// </summary>
	internal static object _5(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.ACCESS_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.ACCESS_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 6 helper with the same null guard as _5. default(ACCESS_TYPE) is the zero value, whether
	/// or not a member is declared with that number.
	/// </summary>
	internal static object _6(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.ACCESS_TYPE)obj, reader);
		}
		return Read(default(global::elletra.ACCESS_TYPE), reader);
	}
	/// <summary>
	/// Key 10 helper. When obj is null, Read gets the zero value of CHANNEL_USER_INVITE_STATUS.
	/// </summary>
	internal static object _10(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.CHANNEL_USER_INVITE_STATUS)obj, reader);
		}
		return Read(default(global::elletra.CHANNEL_USER_INVITE_STATUS), reader);
	}
	/// <summary>
	/// Key 11 helper. A null obj becomes the zero value of CHANNEL_USER_STATUS.
	/// </summary>
	internal static object _11(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.CHANNEL_USER_STATUS)obj, reader);
		}
		return Read(default(global::elletra.CHANNEL_USER_STATUS), reader);
	}
	/// <summary>
	/// Key 14 helper. A null obj becomes the zero value of CHAT_RESULT_TYPE.
	/// </summary>
	internal static object _14(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.CHAT_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.CHAT_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 15 helper. A null obj becomes the zero value of CHAT_TYPE.
	/// </summary>
	internal static object _15(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.CHAT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.CHAT_TYPE), reader);
	}
	/// <summary>
	/// Key 24 helper. A null obj becomes the zero value of EXIT_RESULT_TYPE.
	/// </summary>
	internal static object _24(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.EXIT_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.EXIT_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 27 helper. A null obj becomes the zero value of FM_INVITE_DENIED_RESULT_TYPE.
	/// </summary>
	internal static object _27(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.FM_INVITE_DENIED_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.FM_INVITE_DENIED_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 28 helper. A null obj becomes the zero value of FM_RESULT_TYPE.
	/// </summary>
	internal static object _28(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.FM_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.FM_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 58 helper, the first of three consecutive enum keys, 58 to 60. A null obj becomes the
	/// zero value of GM_MATCH_RESULT.
	/// </summary>
	internal static object _58(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.GM_MATCH_RESULT)obj, reader);
		}
		return Read(default(global::elletra.GM_MATCH_RESULT), reader);
	}
	/// <summary>
	/// Key 59 helper. A null obj becomes the zero value of GM_MATCH_STATUS.
	/// </summary>
	internal static object _59(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.GM_MATCH_STATUS)obj, reader);
		}
		return Read(default(global::elletra.GM_MATCH_STATUS), reader);
	}
	/// <summary>
	/// Key 60 helper. A null obj becomes the zero value of GM_RESULT_TYPE.
	/// </summary>
	internal static object _60(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.GM_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.GM_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 76 helper. A null obj becomes the zero value of GTM_RESULT_TYPE.
	/// </summary>
	internal static object _76(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.GTM_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.GTM_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 84 helper. A null obj becomes the zero value of IM_SEARCHING_CANCEL_RESULT_TYPE.
	/// </summary>
	internal static object _84(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.IM_SEARCHING_CANCEL_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.IM_SEARCHING_CANCEL_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 85 helper. The type name IM_SUBSCRIT_RESULT_TYPE must be used exactly as spelled here. A
	/// null obj becomes its zero value.
	/// </summary>
	internal static object _85(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.IM_SUBSCRIT_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.IM_SUBSCRIT_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 91 helper. A null obj becomes the zero value of PVP_QUIT_RESULT_TYPE.
	/// </summary>
	internal static object _91(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.PVP_QUIT_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::elletra.PVP_QUIT_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 95 helper. A null obj becomes the zero value of ROOM_USER_STATUS.
	/// </summary>
	internal static object _95(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.ROOM_USER_STATUS)obj, reader);
		}
		return Read(default(global::elletra.ROOM_USER_STATUS), reader);
	}
	/// <summary>
	/// Key 99 helper, the last elletra key. Although UserComplexity is not named in the upper-case
	/// style of the other enums, it takes the same null-to-default route.
	/// </summary>
	internal static object _99(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::elletra.UserComplexity)obj, reader);
		}
		return Read(default(global::elletra.UserComplexity), reader);
	}
	/// <summary>
	/// Key 100 helper, the first torromex key. A null obj becomes the zero value of ACTION_TYPE.
	/// </summary>
	internal static object _100(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::torromex.ACTION_TYPE)obj, reader);
		}
		return Read(default(global::torromex.ACTION_TYPE), reader);
	}
	/// <summary>
	/// Key 138 helper, the only enum key in block 1 below 146. A null obj becomes the zero value of
	/// OBJECT_TYPE.
	/// </summary>
	internal static object _138(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::torromex.OBJECT_TYPE)obj, reader);
		}
		return Read(default(global::torromex.OBJECT_TYPE), reader);
	}
	/// <summary>
	/// Key 146 helper. A null obj becomes the zero value of PVP_ACCESS_RESULT_TYPE.
	/// </summary>
	internal static object _146(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::torromex.PVP_ACCESS_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::torromex.PVP_ACCESS_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 149 helper. A null obj becomes the zero value of PVP_EXIT_RESULT_TYPE.
	/// </summary>
	internal static object _149(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::torromex.PVP_EXIT_RESULT_TYPE)obj, reader);
		}
		return Read(default(global::torromex.PVP_EXIT_RESULT_TYPE), reader);
	}
	/// <summary>
	/// Key 153 helper, the last enum key. A null obj becomes the zero value of TEAM_TYPE.
	/// </summary>
	internal static object _153(object obj, ProtoReader reader) {
		if (obj != null) {
			return Read((global::torromex.TEAM_TYPE)obj, reader);
		}
		return Read(default(global::torromex.TEAM_TYPE), reader);
	}
}
