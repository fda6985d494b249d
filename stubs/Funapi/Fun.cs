/*
 * Declares only enums and delegate types, with no behavior; EncryptionType values start at 100.
 */
using System;
using System.Collections.Generic;

namespace Fun
{
	public enum TransportProtocol
	{
		kDefault = 0,
		kTcp = 1,
		kUdp = 2,
		kHttp = 3,
	}
	internal delegate void TransportReceivedHandler(
		TransportProtocol protocol,
		Dictionary<string, string> header,
		ArraySegment<byte> body);
	internal delegate void TransportMessageHandler(
		TransportProtocol protocol,
		FunapiMessage fun_msg);
	public delegate void TimeoutEventHandler(string msg_type);
	public delegate void TransportEventHandler(TransportProtocol protocol);

	public enum ErrorCode
	{
		kNone,
		kConnectFailed,
		kSendFailed,
		kReceiveFailed,
		kEncryptionFailed,
		kInvalidEncryption,
		kUnknownEncryption,
		kDisconnected,
		kExceptionError,
	}

	public enum FunEncoding
	{
		kNone,
		kJson,
		kProtobuf,
	}

	public enum EncryptionType
	{
		kDefaultEncryption = 100,
		kDummyEncryption,
		kIFunEngine1Encryption,
		kIFunEngine2Encryption,
	}

	public enum SnResultCode
	{
		kLoggedIn = 1,
		kLoginFailed,
		kGetMyInfo,
		kGetFriendsList,
		kPosted,
		kPostFailed,
		kError,
	}
	public delegate void SnEventHandler(SnResultCode code);
	public enum AnnounceResult
	{
		kSuccess,
		kInvalidUrl,
		kInvalidJson,
		kListIsNullOrEmpty,
		kExceptionError,
	}
	
	public enum DownloadResult
	{
		SUCCESS = 0,
		FAILED,
	}
}
