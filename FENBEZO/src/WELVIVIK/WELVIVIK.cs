/*
 * Holds two int-backed enums. NPErrorCode gives result codes, with 0 for success and the other
 * codes grouped in numeric blocks by feature or login provider. NPRequestTypeTag tags each kind of
 * request, also in numeric blocks. Both are plain constants that callers compare or switch on, and
 * several names share one value, which matters wherever a value is mapped back to a name.
 */
namespace WELVIVIK {
	/// <summary>
	/// Values are explicit and not contiguous, so casting an int that matches no member still
	/// yields an NPErrorCode without error; Enum.IsDefined tells listed codes from unlisted ones.
	/// </summary>
	public enum NPErrorCode {
	    // if success...
	    Success = 0,
	    
	    // Start for resolve
	    CODE_USING_NPSN_USER_NEED_RESOLVE = 1202,
	    CODE_WITHDRAWAL_PROCESSING_BY_THE_USER = 1301,
	    
	    // For Email Login
	    CODE_EMAIL_LOGIN_PASSWORD_INVAILD = 1405,
	    
	    // Need Auth... Try DownloadLatestAuthCert and Authenticate again.
	    CODE_NEED_AUTH = 2012,
	    
	    /// <summary>
	    /// Codes 10001 to 10013 form one contiguous block for parse, argument, cancellation,
	    /// network and login-state results; the coupon code 10101 below stands apart from it.
	    /// </summary>
	    CODE_PARSE_ERR1 = 10001,
	    CODE_PARSE_ERR2 = 10002,
	    CODE_PARSE_ERR3 = 10003,
	    CODE_INVALID_NETWORK = 10004,
	    CODE_INVALID_ARGS = 10005,
	    CODE_LOGIN_USER_CANCELED = 10006,
	    CODE_NETWORK_CANCELED = 10007,
	    CODE_NETWORK_TIMEOUT = 10008,
	    CODE_NETWORK_UNAVAILABLE = 10009,
	    CODE_NETWORK_CONNECTION_LOST = 10010,
	    CODE_ALREADY_LOGIN = 10011,
	    CODE_RECOVERY_USER_WRONG_ID_PW_ERROR = 10012,
	    CODE_RECOVERY_USER_CANCELED = 10013,
	    
	    // For PosCode
	    CODE_PUT_COUPON_USER_CANCELED = 10101,
	    
	    // For Naver Channeling
	    CODE_NAVERCHN_LOGIN_READ_CLIENT_INFO_ERR = 32001,
	    /// <summary>
	    /// The Naver channel block runs 32001 to 32004 and lies between the 10xxx block and the
	    /// 9xxxx provider blocks.
	    /// </summary>
	    CODE_NAVERCHN_NOT_EXIST_CLIENT_INFO_ERR = 32002,
	    CODE_NAVERCHN_LOGIN_FAILED = 32003,
	    CODE_NAVERCHN_REFRESH_TOKEN_FAILED = 32004,
	    
	    // For Banner
	    CODE_NOT_REGISTERED_BANNER = 90001,
	    CODE_HAVENT_SHOW_BANNER = 90002,
	    
	    // For Google Login
	    CODE_FAILED_GET_GOOGLE_ACCOUNT  = 90010,
	    CODE_USER_CANCEL_LINK_GOOGLE_ACCOUNT = 90011,
	    CODE_NOT_LOGINED_CYLETIX_COM = 90012,
	    CODE_GOOGLE_PLAY_SERVICE_UNAVAILABLE = 90013,
	    
	    // For Login
	    CODE_UNAUTHORIZED_LOGIN_TYPE = 90014,
	    CODE_NOT_FOUND_LOGIN_INFO = 90015,
	    CODE_TEMP_SNS_NOT_CONNECTED = 90016,
	    
	    // For BackupRestore
	    CODE_ALREADY_USING_EMAIL = 90100,
	    /// <summary>
	    /// Backup and restore codes run contiguously from 90100 to 90107, so the next code in this
	    /// group would be 90108.
	    /// </summary>
	    CODE_BACKUP_NOT_GUEST_USER = 90101,
	    CODE_RESTORE_NOT_SIGNUP = 90102,
	    CODE_RESTORE_CODE_INVALID = 90103,
	    CODE_BACKUP_CANCEL = 90104,
	    CODE_RESTORE_CANCEL = 90105,
	    CODE_RESTORE_FAIL_EMAIL_MIGRATION = 90106,
	    CODE_BACKUP_FAIL_EMAIL_USING = 90107,

	    // FaceBook ERRORS
	    CODE_FBLOGIN_FAIL = 90501,
	    CODE_FBGRAPHAPI_FAIL = 90502,
	    CODE_FB_INVALID_APPID_OR_HASHKEY = 90503,
	    CODE_FB_UNKNOWN_ERR = 90504,
	    CODE_FB_ME_FAILED = 90505,
		CODE_FB_LOAD_FBSESSION_FAILED_IN_ON_ACT_RESULT = 90506,
	    CODE_FB_GET_WRITE_PERM_FAILED = 90507,
	    CODE_FB_SESSION_CLOSED_DURING_FEED = 90508,
	    CODE_FB_NOT_CONNECT = 90509,
	    CODE_FB_GET_ACCESSTOKEN_FAILED = 90510,

	    // GOOGLE PLUS ERRORS
	    CODE_GPLUS_GET_PERSON_FAILED = 90601, // If person get failed...
	    CODE_GPLUS_GET_TOKEN_FAILED = 90602,
	    CODE_GPLUS_GET_USERINFO_CONNECT_FAILED = 90603,
	    CODE_GPLUS_GET_FRIENDS_CONNECT_FAILED = 90604,
	    /// <summary>
	    /// Although marked DEPRECATED, it is still defined, so 90605 stays taken inside the Google
	    /// Plus block of 90601 to 90610.
	    /// </summary>
	    CODE_GPLUS_GAME_LOAD_ACHEIVE_FAIL = 90605, // DEPRECATED
	    CODE_GPLUS_GET_FRIENDS_LOAD_DATA_FAILED = 90606,
	    CODE_EXPIRE_GPLUS_TOKEN = 90607,
	    CODE_GPLUSLOGIN_GET_USERINFO_FAIL = 90608, // On LoginWithGPlus, GetUserInfo Failed
	    CODE_GPLUS_GET_USERINFO_FAIL = 90609,
	    CODE_GPLUSLOGIN_FAIL = 90610,

	    // DAUM ERRORS
	    CODE_DAUMCHN_NOT_EXIST_CLIENT_INFO_ERR = 90701, // In DaumChannel, When client.ini is not exist.
	    CODE_DAUMCHN_INVALID_AUTH_REQUEST = 90702,
	    CODE_DAUMCHN_UNAUTH_CLIENT = 90703, // ...authenticated user who isnt authoated.
	    CODE_DAUMCHN_ACCESS_DENIED = 90704,
	    CODE_DAUMCHN_UNSUPPORTED_RESPONSE_TYPE = 90705,
	    CODE_DAUMCHN_INVALID_SCOPE = 90706,
	    CODE_DAUMCHN_TOKEN_EXPIRED = 90707,

		// TWITTER ERRORS
		CODE_GGAME_LOAD_ACHEIVE_FAIL = 90801,
	    /// <summary>
	    /// Shares 90801 with CODE_GGAME_LOAD_ACHEIVE_FAIL above, so the two compare equal. A switch
	    /// cannot list both as case labels, and ToString on 90801 may return either name.
	    /// </summary>
	    CODE_TWITTER_AUTH_FAIL = 90801,
	    CODE_TWITTER_ALREADY_AUTH_FAIL = 90802,
	    CODE_TWITTER_NOT_ENABLED = 90803,
	    CODE_TWITTER_GET_REQUEST_TOKEN_FAIL = 90804,
	    CODE_TWITTER_SHOW_USER_FAILED = 90805,
	    CODE_NEED_CHECK_TWITTER_SETTING = 90806,
	    CODE_TWITTER_TOKEN_SETUP_FAIL = 90807,
	    CODE_TWITTER_GET_TOKEN_FAIL = 90808,
	    CODE_TWITTER_GET_FRIENDS_FAIL = 90809,
	    
	    // FRIENDS ERRORS
	    CODE_GET_FRIENDS_FAILED = 91001,

	    // CommunitySNS
		CODE_SNS_POST_FAILED = 90909090,
	}

	/// <summary>
	/// Core service requests run contiguously from 0 to 32, so the next free core value is 33. The
	/// later blocks start at 7000, 7300, 7500, 7600, 8002 and 9000.
	/// </summary>
	public enum NPRequestTypeTag {
        NPRequestTypeLoginWithNX = 0,
        NPRequestTypeGetTerms = 1,
        NPRequestTypeAgreeTerms = 2,
        NPRequestTypeLogout = 3,
        NPRequestTypeUnregisterSVC = 4,
        NPRequestTypeGetUserInfo = 5,
        NPRequestTypeCreateNPToken = 6,
        NPRequestTypeEditUserInfo = 7,
        NPRequestTypeRegisterPush = 8,
        NPRequestTypeUnregisterPush = 9,
        NPRequestTypeGetSvcInfo = 10,
        NPRequestTypeEncryptForJoinNXKWithGPlus = 11,
        NPRequestTypeEncryptForNXKRealNameAuthentication = 12,
        NPRequestTypeGetFriends = 13,
        NPRequestTypeGetBannerList = 14,
        NPRequestTypeGetCyletixSN = 15,
        NPRequestTypeGetInitData = 16,
        NPRequestTypePutCouponPin	= 17,
        NPRequestTypeIncrBannerClickCount = 18,
	    NPRequestTypeGetSvcInfoForCS = 19,
	    NPRequestTypeRecoverUser = 20,
	    NPRequestTypeCheckEmailAccountRegistered = 21, // Check account already registered
	    NPRequestTypeEmailAccountSignUp = 22,
	    NPRequestTypeEmailAccountResetPassword = 23,
	    NPRequestTypeGetClientID = 24,
	    NPRequestTypeGetPlateInfo = 25,
	    NPRequestTypeGetTermsList = 26,
	    NPRequestTypeGetGameInfo = 27,
	    NPRequestTypeGetNPSNs = 28,
	    NPRequestTypeGetTokenList = 29,
	    NPRequestTypeGameServiceScreen = 30,
	    NPRequestTypeSaveTermsOfAgree = 31,
	    NPRequestTypeGetCountry = 32,
	    
	    /// <summary>
	    /// Connect and disconnect use the same provider offsets from their block base: Facebook +1,
	    /// Twitter +2 and Google Plus +3, giving 7001 to 7003 and 7051 to 7053. User-info tags
	    /// instead start at 7100, with Facebook at +0.
	    /// </summary>
	    NPRequestTypeSNSConnect = 7000,
	    NPRequestTypeSNSConnectWithFacebook = 7001,
	    NPRequestTypeSNSConnectWithTwitter = 7002,
	    NPRequestTypeSNSConnectWithGPlus = 7003,
	    NPRequestTypeSNSDisconnect = 7050,
	    NPRequestTypeSNSDisconnectWithFacebook = 7051,
	    NPRequestTypeSNSDisconnectWithTwitter = 7052,
	    NPRequestTypeSNSDisconnectWithGPlus = 7053,
	    NPRequestTypeSNSGetUserInfoWithFacebook = 7100,
	    NPRequestTypeSNSGetUserInfoWithTwitter = 7101,
	    NPRequestTypeSNSGetUserInfoWithGPlus = 7102,
	    NPRequestTypeGetSnsConnectionStatus = 7200,
	    
	    NPRequestTypePostFacebook = 7300,
	    NPRequestTypePostImageFacebook = 7301,
	    NPRequestTypePostGooglePlus = 7302,
	    NPRequestTypePostImageGooglePlus = 7303,
	    
	    NPRequestTypeDataBackup = 7500,
	    NPRequestTypeDataRestore = 7501,
	    
	    NPRequestTypePlateButtonClick = 7600,
	    
	    /// <summary>
	    /// Several values here repeat earlier ones. PostFacebook 7100 equals
	    /// NPRequestTypeSNSGetUserInfoWithFacebook, PostImageFacebook 7101 equals the Twitter
	    /// user-info tag, and PostGooglePlus 7200 equals NPRequestTypeGetSnsConnectionStatus, so a
	    /// tag read back as an int cannot tell these apart. The NPRequestTypePost tags at 7300 to
	    /// 7303 have distinct values.
	    /// </summary>
	    PostFacebook = 7100,
	    PostImageFacebook = 7101,
	    PostGooglePlus = 7200,
	    PostImageGooglePlus = 7201,
	    
	    /// <summary>
	    /// Achievement and score requests start at 8002; 8000 and 8001 are not assigned.
	    /// </summary>
	    LoadAchievementData = 8002,
		IncrementAchievementImmediate = 8003,
		UnlockAchievementImmediate = 8004,
		SetStepsAchievementImmediate = 8005,
		SubmitScoreImmediate = 8006,
	    
	    /// <summary>
	    /// Login variants sit at 9000 and at 9991 to 9999, with 9994 unassigned, and 10000 follows
	    /// directly. These numbers overlap NPErrorCode's range, but the two enums are distinct
	    /// types, so comparing them needs an explicit cast.
	    /// </summary>
	    NPRequestTypeLogin = 9000,
	    NPRequestTypeLoginWithNaver = 9991,   // MOBAGE
	    NPRequestTypeLoginWithTwitter = 9992, // MOBAGE
	    NPRequestTypeLoginWithEmail = 9993,
	    NPRequestTypeLoginWithNaverChannel = 9995, // CHANNELING
	    NPRequestTypeLoginWithKakao = 9996,
	    NPRequestTypeLoginWithGPlus = 9997,
	    NPRequestTypeLoginWithFB = 9998,
	    NPRequestTypeLoginWithGuest = 9999,
	    NPRequestTypeGetLoginType = 10000,
	};
}
