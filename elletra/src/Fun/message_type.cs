namespace Fun {
public enum MessageType {
  multicast = 8,
  cs_ping = 9,
  pbuf_maintenance = 15,
  AccessReq_ = 16,
  AccessRes_ = 17,
  EachModeAccessReq_ = 18,
  EachModeAccessRes_ = 19,
  ChatXXRes_ = 23,
  FMServerInfoReq_ = 24,
  FMServerInfoRes_ = 25,
  FMChannelInfoReq_ = 26,
  FMChannelInfoRes_ = 27,
  FMChangeInfo_ = 28,
  FMChannelChangeReq_ = 29,
  FMChannelChangeRes_ = 30,
  FMMakeRoomReq_ = 31,
  FMMakeRoomRes_ = 32,
  FMChannelInfo_ = 33,
  FMRoomInfo_ = 34,
  FMRoomKickReq_ = 35,
  FMRoomKickRes_ = 36,
  FMRoomKickedByMasterInfo_ = 37,
  FMRoomInviteReq_ = 38,
  FMRoomInviteRes_ = 39,
  FMRoomInviteByMasterRes_ = 40,
  FMRoomInviteAnswerReq_ = 41,
  FMRoomInviteAnswerRes_ = 42,
  FMRoomInviteRejectRes_ = 43,
  FMSetRoomSlotReq_ = 44,
  FMSetRoomSlotRes_ = 45,
  FMSetRoomSlotInfo_ = 46,
  FMBeginReq_ = 47,
  FMBeginRes_ = 48,
  FMReadyReq_ = 51,
  FMReadyRes_ = 52,
  IMSubscriptReq_ = 53,
  IMSubscriptRes_ = 54,
  IMSearchingCancelReq_ = 55,
  IMSearchingCancelRes_ = 56,
  IMUserCountInfo_ = 57,
  FMInviteDeniedReq_ = 58,
  FMInviteDeniedRes_ = 59,
  GMJoinToRoomReq_ = 60,
  GMJoinToRoomRes_ = 61,
  GMSearchingCancelReq_ = 62,
  GMSearchingCancelRes_ = 63,
  GMSetRoomSlotReq_ = 64,
  GMSetRoomSlotRes_ = 65,
  GMBeginReq_ = 66,
  GMBeginRes_ = 67,
  GMUserInfoReq_ = 68,
  GMUserInfoRes_ = 69,
  GMReadyReq_ = 70,
  GMReadyRes_ = 71,
  GMEndReq_ = 72,
  GMEndInfo_ = 73,
  GTMJoinToRoomReq_ = 74,
  GTMJoinToRoomRes_ = 75,
  GTMSetRoomSlotReq_ = 76,
  GTMSetRoomSlotRes_ = 77,
  GTMInfoReq_ = 78,
  GTMInfoRes_ = 79,
  GTMFinalResultInfo_ = 80,
  BeginInfo_ = 81,
  ExitReq_ = 82,
  ExitRes_ = 83,
  ChatInfo_ = 84,
  ChatReq_ = 85,
  PvPQuitReq_ = 86,
  PvPQuitRes_ = 87,
  ChatChannelChangeReq_ = 88,
  ChatChannelChangeRes_ = 89,
  PVP_AccessReq_ = 1016,
  PVP_AccessRes_ = 1017,
  PVP_UserInfo_ = 1018,
  PVP_PositionUpdateReq_ = 1019,
  PVP_LocationInfo_ = 1020,
  PVP_MatchBeginInfo_ = 1021,
  PVP_MatchEndInfo_ = 1022,
  PVP_MatchProgressReq_ = 1023,
  PVP_MatchProgressInfo_ = 1024,
  PVP_PeerLatencyReq_ = 1025,
  PVP_PeerLatencyInfo_ = 1026,
  PVP_ExitReq_ = 1027,
  PVP_ExitRes_ = 1028,
  PVP_DropPeerInfo_ = 1029,
  PVP_PingReq_ = 1030,
  PVP_PongRes_ = 1031,
  PVP_UseSkillReq_ = 1032,
  PVP_UseSkillReqInfo_ = 1033,
  PVP_ActionReq_ = 1034,
  PVP_ActionTerminateInfo_ = 1035,
  PVP_ActionFailRes_ = 1036,
  PVP_ActionInfo_ = 1037,
  PVP_RevivalInfo_ = 1038,
  PVP_MetamorphosisEnergyChangeInfo_ = 1039,
  PVP_DashStartReq_ = 1040,
  PVP_DashStartInfo_ = 1041,
  PVP_DashEndReq_ = 1042,
  PVP_DashEndInfo_ = 1043,
  PVP_ColliderJudgeReq_ = 1044,
  PVP_EffectInfo_ = 1045,
  PVP_ApplyFunctionTerminateInfo_ = 1046,
  PVP_BuffMaxHPIncreaseInfo_ = 1047,
  PVP_HPInfo_ = 1048,
  PVP_EndReq_ = 1049,
  PVP_MoveStartGenReq_ = 1050,
  PVP_MoveStartGenInfo_ = 1051,
  PVP_MoveStartBePulledReq_ = 1052,
  PVP_MoveStartBePulledInfo_ = 1053,
  PVP_MoveStartDashReq_ = 1054,
  PVP_MoveStartDashInfo_ = 1055,
  PVP_MoveStartAnicurveReq_ = 1056,
  PVP_MoveStartAnicurveInfo_ = 1057,
  PVP_MoveMoveReq_ = 1058,
  PVP_MoveMoveInfo_ = 1059,
  PVP_MoveStopReq_ = 1060,
  PVP_MoveStopInfo_ = 1061,
  PVP_MoveStopRightNowReq_ = 1062,
  PVP_MoveStopRightNowInfo_ = 1063,
}


public class MessageTable {
  public static string Lookup(MessageType msg_type) {
    switch(msg_type) {
      case MessageType.pbuf_maintenance:
        return "pbuf_maintenance";

      case MessageType.AccessReq_:
        return "AccessReq_";

      case MessageType.AccessRes_:
        return "AccessRes_";

      case MessageType.EachModeAccessReq_:
        return "EachModeAccessReq_";

      case MessageType.EachModeAccessRes_:
        return "EachModeAccessRes_";

      case MessageType.ChatXXRes_:
        return "ChatXXRes_";

      case MessageType.FMServerInfoReq_:
        return "FMServerInfoReq_";

      case MessageType.FMServerInfoRes_:
        return "FMServerInfoRes_";

      case MessageType.FMChannelInfoReq_:
        return "FMChannelInfoReq_";

      case MessageType.FMChannelInfoRes_:
        return "FMChannelInfoRes_";

      case MessageType.FMChangeInfo_:
        return "FMChangeInfo_";

      case MessageType.FMChannelChangeReq_:
        return "FMChannelChangeReq_";

      case MessageType.FMChannelChangeRes_:
        return "FMChannelChangeRes_";

      case MessageType.FMMakeRoomReq_:
        return "FMMakeRoomReq_";

      case MessageType.FMMakeRoomRes_:
        return "FMMakeRoomRes_";

      case MessageType.FMChannelInfo_:
        return "FMChannelInfo_";

      case MessageType.FMRoomInfo_:
        return "FMRoomInfo_";

      case MessageType.FMRoomKickReq_:
        return "FMRoomKickReq_";

      case MessageType.FMRoomKickRes_:
        return "FMRoomKickRes_";

      case MessageType.FMRoomKickedByMasterInfo_:
        return "FMRoomKickedByMasterInfo_";

      case MessageType.FMRoomInviteReq_:
        return "FMRoomInviteReq_";

      case MessageType.FMRoomInviteRes_:
        return "FMRoomInviteRes_";

      case MessageType.FMRoomInviteByMasterRes_:
        return "FMRoomInviteByMasterRes_";

      case MessageType.FMRoomInviteAnswerReq_:
        return "FMRoomInviteAnswerReq_";

      case MessageType.FMRoomInviteAnswerRes_:
        return "FMRoomInviteAnswerRes_";

      case MessageType.FMRoomInviteRejectRes_:
        return "FMRoomInviteRejectRes_";

      case MessageType.FMSetRoomSlotReq_:
        return "FMSetRoomSlotReq_";

      case MessageType.FMSetRoomSlotRes_:
        return "FMSetRoomSlotRes_";

      case MessageType.FMSetRoomSlotInfo_:
        return "FMSetRoomSlotInfo_";

      case MessageType.FMBeginReq_:
        return "FMBeginReq_";

      case MessageType.FMBeginRes_:
        return "FMBeginRes_";

      case MessageType.FMReadyReq_:
        return "FMReadyReq_";

      case MessageType.FMReadyRes_:
        return "FMReadyRes_";

      case MessageType.IMSubscriptReq_:
        return "IMSubscriptReq_";

      case MessageType.IMSubscriptRes_:
        return "IMSubscriptRes_";

      case MessageType.IMSearchingCancelReq_:
        return "IMSearchingCancelReq_";

      case MessageType.IMSearchingCancelRes_:
        return "IMSearchingCancelRes_";

      case MessageType.IMUserCountInfo_:
        return "IMUserCountInfo_";

      case MessageType.FMInviteDeniedReq_:
        return "FMInviteDeniedReq_";

      case MessageType.FMInviteDeniedRes_:
        return "FMInviteDeniedRes_";

      case MessageType.GMJoinToRoomReq_:
        return "GMJoinToRoomReq_";

      case MessageType.GMJoinToRoomRes_:
        return "GMJoinToRoomRes_";

      case MessageType.GMSearchingCancelReq_:
        return "GMSearchingCancelReq_";

      case MessageType.GMSearchingCancelRes_:
        return "GMSearchingCancelRes_";

      case MessageType.GMSetRoomSlotReq_:
        return "GMSetRoomSlotReq_";

      case MessageType.GMSetRoomSlotRes_:
        return "GMSetRoomSlotRes_";

      case MessageType.GMBeginReq_:
        return "GMBeginReq_";

      case MessageType.GMBeginRes_:
        return "GMBeginRes_";

      case MessageType.GMUserInfoReq_:
        return "GMUserInfoReq_";

      case MessageType.GMUserInfoRes_:
        return "GMUserInfoRes_";

      case MessageType.GMReadyReq_:
        return "GMReadyReq_";

      case MessageType.GMReadyRes_:
        return "GMReadyRes_";

      case MessageType.GMEndReq_:
        return "GMEndReq_";

      case MessageType.GMEndInfo_:
        return "GMEndInfo_";

      case MessageType.GTMJoinToRoomReq_:
        return "GTMJoinToRoomReq_";

      case MessageType.GTMJoinToRoomRes_:
        return "GTMJoinToRoomRes_";

      case MessageType.GTMSetRoomSlotReq_:
        return "GTMSetRoomSlotReq_";

      case MessageType.GTMSetRoomSlotRes_:
        return "GTMSetRoomSlotRes_";

      case MessageType.GTMInfoReq_:
        return "GTMInfoReq_";

      case MessageType.GTMInfoRes_:
        return "GTMInfoRes_";

      case MessageType.GTMFinalResultInfo_:
        return "GTMFinalResultInfo_";

      case MessageType.BeginInfo_:
        return "BeginInfo_";

      case MessageType.ExitReq_:
        return "ExitReq_";

      case MessageType.ExitRes_:
        return "ExitRes_";

      case MessageType.ChatInfo_:
        return "ChatInfo_";

      case MessageType.ChatReq_:
        return "ChatReq_";

      case MessageType.PvPQuitReq_:
        return "PvPQuitReq_";

      case MessageType.PvPQuitRes_:
        return "PvPQuitRes_";

      case MessageType.ChatChannelChangeReq_:
        return "ChatChannelChangeReq_";

      case MessageType.ChatChannelChangeRes_:
        return "ChatChannelChangeRes_";

      case MessageType.PVP_AccessReq_:
        return "PVP_AccessReq_";

      case MessageType.PVP_AccessRes_:
        return "PVP_AccessRes_";

      case MessageType.PVP_UserInfo_:
        return "PVP_UserInfo_";

      case MessageType.PVP_PositionUpdateReq_:
        return "PVP_PositionUpdateReq_";

      case MessageType.PVP_LocationInfo_:
        return "PVP_LocationInfo_";

      case MessageType.PVP_MatchBeginInfo_:
        return "PVP_MatchBeginInfo_";

      case MessageType.PVP_MatchEndInfo_:
        return "PVP_MatchEndInfo_";

      case MessageType.PVP_MatchProgressReq_:
        return "PVP_MatchProgressReq_";

      case MessageType.PVP_MatchProgressInfo_:
        return "PVP_MatchProgressInfo_";

      case MessageType.PVP_PeerLatencyReq_:
        return "PVP_PeerLatencyReq_";

      case MessageType.PVP_PeerLatencyInfo_:
        return "PVP_PeerLatencyInfo_";

      case MessageType.PVP_ExitReq_:
        return "PVP_ExitReq_";

      case MessageType.PVP_ExitRes_:
        return "PVP_ExitRes_";

      case MessageType.PVP_DropPeerInfo_:
        return "PVP_DropPeerInfo_";

      case MessageType.PVP_PingReq_:
        return "PVP_PingReq_";

      case MessageType.PVP_PongRes_:
        return "PVP_PongRes_";

      case MessageType.PVP_UseSkillReq_:
        return "PVP_UseSkillReq_";

      case MessageType.PVP_UseSkillReqInfo_:
        return "PVP_UseSkillReqInfo_";

      case MessageType.PVP_ActionReq_:
        return "PVP_ActionReq_";

      case MessageType.PVP_ActionTerminateInfo_:
        return "PVP_ActionTerminateInfo_";

      case MessageType.PVP_ActionFailRes_:
        return "PVP_ActionFailRes_";

      case MessageType.PVP_ActionInfo_:
        return "PVP_ActionInfo_";

      case MessageType.PVP_RevivalInfo_:
        return "PVP_RevivalInfo_";

      case MessageType.PVP_MetamorphosisEnergyChangeInfo_:
        return "PVP_MetamorphosisEnergyChangeInfo_";

      case MessageType.PVP_DashStartReq_:
        return "PVP_DashStartReq_";

      case MessageType.PVP_DashStartInfo_:
        return "PVP_DashStartInfo_";

      case MessageType.PVP_DashEndReq_:
        return "PVP_DashEndReq_";

      case MessageType.PVP_DashEndInfo_:
        return "PVP_DashEndInfo_";

      case MessageType.PVP_ColliderJudgeReq_:
        return "PVP_ColliderJudgeReq_";

      case MessageType.PVP_EffectInfo_:
        return "PVP_EffectInfo_";

      case MessageType.PVP_ApplyFunctionTerminateInfo_:
        return "PVP_ApplyFunctionTerminateInfo_";

      case MessageType.PVP_BuffMaxHPIncreaseInfo_:
        return "PVP_BuffMaxHPIncreaseInfo_";

      case MessageType.PVP_HPInfo_:
        return "PVP_HPInfo_";

      case MessageType.PVP_EndReq_:
        return "PVP_EndReq_";

      case MessageType.PVP_MoveStartGenReq_:
        return "PVP_MoveStartGenReq_";

      case MessageType.PVP_MoveStartGenInfo_:
        return "PVP_MoveStartGenInfo_";

      case MessageType.PVP_MoveStartBePulledReq_:
        return "PVP_MoveStartBePulledReq_";

      case MessageType.PVP_MoveStartBePulledInfo_:
        return "PVP_MoveStartBePulledInfo_";

      case MessageType.PVP_MoveStartDashReq_:
        return "PVP_MoveStartDashReq_";

      case MessageType.PVP_MoveStartDashInfo_:
        return "PVP_MoveStartDashInfo_";

      case MessageType.PVP_MoveStartAnicurveReq_:
        return "PVP_MoveStartAnicurveReq_";

      case MessageType.PVP_MoveStartAnicurveInfo_:
        return "PVP_MoveStartAnicurveInfo_";

      case MessageType.PVP_MoveMoveReq_:
        return "PVP_MoveMoveReq_";

      case MessageType.PVP_MoveMoveInfo_:
        return "PVP_MoveMoveInfo_";

      case MessageType.PVP_MoveStopReq_:
        return "PVP_MoveStopReq_";

      case MessageType.PVP_MoveStopInfo_:
        return "PVP_MoveStopInfo_";

      case MessageType.PVP_MoveStopRightNowReq_:
        return "PVP_MoveStopRightNowReq_";

      case MessageType.PVP_MoveStopRightNowInfo_:
        return "PVP_MoveStopRightNowInfo_";

      case MessageType.multicast:
        return "multicast";

      case MessageType.cs_ping:
        return "cs_ping";

      default:
        return "";
    }
  }

  public static System.Type GetType(MessageType msg_type) {
    switch(msg_type) {
      case MessageType.pbuf_maintenance:
        return typeof(funapi.management.maintenance_message.MaintenanceMessage);

      case MessageType.AccessReq_:
        return typeof(elletra.AccessReq);

      case MessageType.AccessRes_:
        return typeof(elletra.AccessRes);

      case MessageType.EachModeAccessReq_:
        return typeof(elletra.EachModeAccessReq);

      case MessageType.EachModeAccessRes_:
        return typeof(elletra.EachModeAccessRes);

      case MessageType.ChatXXRes_:
        return typeof(elletra.ChatXXRes);

      case MessageType.FMServerInfoReq_:
        return typeof(elletra.FMServerInfoReq);

      case MessageType.FMServerInfoRes_:
        return typeof(elletra.FMServerInfoRes);

      case MessageType.FMChannelInfoReq_:
        return typeof(elletra.FMChannelInfoReq);

      case MessageType.FMChannelInfoRes_:
        return typeof(elletra.FMChannelInfoRes);

      case MessageType.FMChangeInfo_:
        return typeof(elletra.FMChangeInfo);

      case MessageType.FMChannelChangeReq_:
        return typeof(elletra.FMChannelChangeReq);

      case MessageType.FMChannelChangeRes_:
        return typeof(elletra.FMChannelChangeRes);

      case MessageType.FMMakeRoomReq_:
        return typeof(elletra.FMMakeRoomReq);

      case MessageType.FMMakeRoomRes_:
        return typeof(elletra.FMMakeRoomRes);

      case MessageType.FMChannelInfo_:
        return typeof(elletra.FMChannelInfo);

      case MessageType.FMRoomInfo_:
        return typeof(elletra.FMRoomInfo);

      case MessageType.FMRoomKickReq_:
        return typeof(elletra.FMRoomKickReq);

      case MessageType.FMRoomKickRes_:
        return typeof(elletra.FMRoomKickRes);

      case MessageType.FMRoomKickedByMasterInfo_:
        return typeof(elletra.FMRoomKickedByMasterInfo);

      case MessageType.FMRoomInviteReq_:
        return typeof(elletra.FMRoomInviteReq);

      case MessageType.FMRoomInviteRes_:
        return typeof(elletra.FMRoomInviteRes);

      case MessageType.FMRoomInviteByMasterRes_:
        return typeof(elletra.FMRoomInviteByMasterRes);

      case MessageType.FMRoomInviteAnswerReq_:
        return typeof(elletra.FMRoomInviteAnswerReq);

      case MessageType.FMRoomInviteAnswerRes_:
        return typeof(elletra.FMRoomInviteAnswerRes);

      case MessageType.FMRoomInviteRejectRes_:
        return typeof(elletra.FMRoomInviteRejectRes);

      case MessageType.FMSetRoomSlotReq_:
        return typeof(elletra.FMSetRoomSlotReq);

      case MessageType.FMSetRoomSlotRes_:
        return typeof(elletra.FMSetRoomSlotRes);

      case MessageType.FMSetRoomSlotInfo_:
        return typeof(elletra.FMSetRoomSlotInfo);

      case MessageType.FMBeginReq_:
        return typeof(elletra.FMBeginReq);

      case MessageType.FMBeginRes_:
        return typeof(elletra.FMBeginRes);

      case MessageType.FMReadyReq_:
        return typeof(elletra.FMReadyReq);

      case MessageType.FMReadyRes_:
        return typeof(elletra.FMReadyRes);

      case MessageType.IMSubscriptReq_:
        return typeof(elletra.IMSubscriptReq);

      case MessageType.IMSubscriptRes_:
        return typeof(elletra.IMSubscriptRes);

      case MessageType.IMSearchingCancelReq_:
        return typeof(elletra.IMSearchingCancelReq);

      case MessageType.IMSearchingCancelRes_:
        return typeof(elletra.IMSearchingCancelRes);

      case MessageType.IMUserCountInfo_:
        return typeof(elletra.IMUserCountInfo);

      case MessageType.FMInviteDeniedReq_:
        return typeof(elletra.FMInviteDeniedReq);

      case MessageType.FMInviteDeniedRes_:
        return typeof(elletra.FMInviteDeniedRes);

      case MessageType.GMJoinToRoomReq_:
        return typeof(elletra.GMJoinToRoomReq);

      case MessageType.GMJoinToRoomRes_:
        return typeof(elletra.GMJoinToRoomRes);

      case MessageType.GMSearchingCancelReq_:
        return typeof(elletra.GMSearchingCancelReq);

      case MessageType.GMSearchingCancelRes_:
        return typeof(elletra.GMSearchingCancelRes);

      case MessageType.GMSetRoomSlotReq_:
        return typeof(elletra.GMSetRoomSlotReq);

      case MessageType.GMSetRoomSlotRes_:
        return typeof(elletra.GMSetRoomSlotRes);

      case MessageType.GMBeginReq_:
        return typeof(elletra.GMBeginReq);

      case MessageType.GMBeginRes_:
        return typeof(elletra.GMBeginRes);

      case MessageType.GMUserInfoReq_:
        return typeof(elletra.GMUserInfoReq);

      case MessageType.GMUserInfoRes_:
        return typeof(elletra.GMUserInfoRes);

      case MessageType.GMReadyReq_:
        return typeof(elletra.GMReadyReq);

      case MessageType.GMReadyRes_:
        return typeof(elletra.GMReadyRes);

      case MessageType.GMEndReq_:
        return typeof(elletra.GMEndReq);

      case MessageType.GMEndInfo_:
        return typeof(elletra.GMEndInfo);

      case MessageType.GTMJoinToRoomReq_:
        return typeof(elletra.GTMJoinToRoomReq);

      case MessageType.GTMJoinToRoomRes_:
        return typeof(elletra.GTMJoinToRoomRes);

      case MessageType.GTMSetRoomSlotReq_:
        return typeof(elletra.GTMSetRoomSlotReq);

      case MessageType.GTMSetRoomSlotRes_:
        return typeof(elletra.GTMSetRoomSlotRes);

      case MessageType.GTMInfoReq_:
        return typeof(elletra.GTMInfoReq);

      case MessageType.GTMInfoRes_:
        return typeof(elletra.GTMInfoRes);

      case MessageType.GTMFinalResultInfo_:
        return typeof(elletra.GTMFinalResultInfo);

      case MessageType.BeginInfo_:
        return typeof(elletra.BeginInfo);

      case MessageType.ExitReq_:
        return typeof(elletra.ExitReq);

      case MessageType.ExitRes_:
        return typeof(elletra.ExitRes);

      case MessageType.ChatInfo_:
        return typeof(elletra.ChatInfo);

      case MessageType.ChatReq_:
        return typeof(elletra.ChatReq);

      case MessageType.PvPQuitReq_:
        return typeof(elletra.PvPQuitReq);

      case MessageType.PvPQuitRes_:
        return typeof(elletra.PvPQuitRes);

      case MessageType.ChatChannelChangeReq_:
        return typeof(elletra.ChatChannelChangeReq);

      case MessageType.ChatChannelChangeRes_:
        return typeof(elletra.ChatChannelChangeRes);

      case MessageType.PVP_AccessReq_:
        return typeof(torromex.PVP_AccessReq);

      case MessageType.PVP_AccessRes_:
        return typeof(torromex.PVP_AccessRes);

      case MessageType.PVP_UserInfo_:
        return typeof(torromex.UserInfo);

      case MessageType.PVP_PositionUpdateReq_:
        return typeof(torromex.PositionUpdateReq);

      case MessageType.PVP_LocationInfo_:
        return typeof(torromex.LocationInfo);

      case MessageType.PVP_MatchBeginInfo_:
        return typeof(torromex.MatchBeginInfo);

      case MessageType.PVP_MatchEndInfo_:
        return typeof(torromex.MatchEndInfo);

      case MessageType.PVP_MatchProgressReq_:
        return typeof(torromex.MatchProgressReq);

      case MessageType.PVP_MatchProgressInfo_:
        return typeof(torromex.MatchProgressInfo);

      case MessageType.PVP_PeerLatencyReq_:
        return typeof(torromex.PeerLatencyReq);

      case MessageType.PVP_PeerLatencyInfo_:
        return typeof(torromex.PeerLatencyInfo);

      case MessageType.PVP_ExitReq_:
        return typeof(torromex.PVP_ExitReq);

      case MessageType.PVP_ExitRes_:
        return typeof(torromex.PVP_ExitRes);

      case MessageType.PVP_DropPeerInfo_:
        return typeof(torromex.DropPeerInfo);

      case MessageType.PVP_PingReq_:
        return typeof(torromex.PingReq);

      case MessageType.PVP_PongRes_:
        return typeof(torromex.PongRes);

      case MessageType.PVP_UseSkillReq_:
        return typeof(torromex.UseSkillReq);

      case MessageType.PVP_UseSkillReqInfo_:
        return typeof(torromex.UseSkillReqInfo);

      case MessageType.PVP_ActionReq_:
        return typeof(torromex.ActionReq);

      case MessageType.PVP_ActionTerminateInfo_:
        return typeof(torromex.ActionTerminateInfo);

      case MessageType.PVP_ActionFailRes_:
        return typeof(torromex.ActionFailRes);

      case MessageType.PVP_ActionInfo_:
        return typeof(torromex.ActionInfo);

      case MessageType.PVP_RevivalInfo_:
        return typeof(torromex.RevivalInfo);

      case MessageType.PVP_MetamorphosisEnergyChangeInfo_:
        return typeof(torromex.MetamorphosisEnergyChangeInfo);

      case MessageType.PVP_DashStartReq_:
        return typeof(torromex.DashStartReq);

      case MessageType.PVP_DashStartInfo_:
        return typeof(torromex.DashStartInfo);

      case MessageType.PVP_DashEndReq_:
        return typeof(torromex.DashEndReq);

      case MessageType.PVP_DashEndInfo_:
        return typeof(torromex.DashEndInfo);

      case MessageType.PVP_ColliderJudgeReq_:
        return typeof(torromex.ColliderJudgeReq);

      case MessageType.PVP_EffectInfo_:
        return typeof(torromex.EffectInfo);

      case MessageType.PVP_ApplyFunctionTerminateInfo_:
        return typeof(torromex.ApplyFunctionTerminateInfo);

      case MessageType.PVP_BuffMaxHPIncreaseInfo_:
        return typeof(torromex.BuffMaxHPIncreaseInfo);

      case MessageType.PVP_HPInfo_:
        return typeof(torromex.HPInfo);

      case MessageType.PVP_EndReq_:
        return typeof(torromex.EndReq);

      case MessageType.PVP_MoveStartGenReq_:
        return typeof(torromex.MoveStartGenReq);

      case MessageType.PVP_MoveStartGenInfo_:
        return typeof(torromex.MoveStartGenInfo);

      case MessageType.PVP_MoveStartBePulledReq_:
        return typeof(torromex.MoveStartBePulledReq);

      case MessageType.PVP_MoveStartBePulledInfo_:
        return typeof(torromex.MoveStartBePulledInfo);

      case MessageType.PVP_MoveStartDashReq_:
        return typeof(torromex.MoveStartDashReq);

      case MessageType.PVP_MoveStartDashInfo_:
        return typeof(torromex.MoveStartDashInfo);

      case MessageType.PVP_MoveStartAnicurveReq_:
        return typeof(torromex.MoveStartAnicurveReq);

      case MessageType.PVP_MoveStartAnicurveInfo_:
        return typeof(torromex.MoveStartAnicurveInfo);

      case MessageType.PVP_MoveMoveReq_:
        return typeof(torromex.MoveMoveReq);

      case MessageType.PVP_MoveMoveInfo_:
        return typeof(torromex.MoveMoveInfo);

      case MessageType.PVP_MoveStopReq_:
        return typeof(torromex.MoveStopReq);

      case MessageType.PVP_MoveStopInfo_:
        return typeof(torromex.MoveStopInfo);

      case MessageType.PVP_MoveStopRightNowReq_:
        return typeof(torromex.MoveStopRightNowReq);

      case MessageType.PVP_MoveStopRightNowInfo_:
        return typeof(torromex.MoveStopRightNowInfo);

      case MessageType.multicast:
        return typeof(funapi.service.multicast_message.FunMulticastMessage);

      case MessageType.cs_ping:
        return typeof(funapi.network.ping_message.FunPingMessage);

      default:
        return null;
    }
  }

  public static string Lookup(MulticastMessageType msg_type) {
    switch(msg_type) {
      case MulticastMessageType.chat:
        return "chat";

      default:
        return "";
    }
  }
}

}  // namespace Fun
