/*
 * Collects the sprite and icon names and built-in text ids that the UI uses, as constants plus
 * three small lookup methods. RANK_IMG_NAME indexes a fixed table by rank. OPTION_BUFF_ICON_NAME
 * switches on OPTION_BUFF_TYPE to pick an icon name and, for some buffs, an inactive variant.
 * AUTOSTART_Name_Text_ID picks one of two DefineBuiltInTextID entries by a threshold. None of them
 * keeps state between calls; they only read the static fields declared here.
 */
using UnityEngine;


/// <summary>
/// UI 관련해서 Name과 Suffix Prefix 붙여서 이미지 이름 다룰떼는 이 클래스에서 첨부해서 처리하도록 한다.
/// </summary>
public class DefineUIImgName
{
    /*--------------------------------------------
	 Big 이미지 
	 ---------------------------------------------*/
    public const string SKILL_LOCK_COMBO_NAME = "combo_lock";
    public const string SKILL_LOCK_NAME = "ico_lock_skill";

    /// <summary>
    /// Index 0 is null so the table can be read directly by rank: rank 1 gives "1st" and rank 3
    /// gives "3rd".
    /// </summary>
    private static string[] RANK_IMG_NAME_VAL = { null, "1st", "2nd", "3rd" };

    /// <summary>
    /// Returns null for rank 0 (the null slot), for negative ranks and for rank 4 or higher.
    /// Callers must therefore handle null for any rank outside 1 to 3.
    /// </summary>
    public static string RANK_IMG_NAME(int rank)
    {
        if (rank < 0)
        {
            return null;
        }

        if (rank >= RANK_IMG_NAME_VAL.Length)
        {
            return null;
        }

        return RANK_IMG_NAME_VAL[rank];
    }


    /*--------------------------------------------
	 Icon 이미지 
	 ---------------------------------------------*/
    public const string GOLD_Icon_File_Name = "ETC_GOLD";    
    public const string JEWEL_Icon_File_Name = "ETC_JEWEL";      
    public const string BOSSKEY_Icon_File_Name = "ETC_BOSS";     
    public const string SPECIALKEY_Icon_File_Name = "ETC_SPECIAL";
    public const string AUTOSTART_Icon_File_Name = "ETC_AUTOSTART";

    public const string BUY_BUFF_01_MAX_HP_ICON_NAME = "BUFF_PERS_01";
    public const string BUY_BUFF_02_RECOVER_HP_ICON_NAME = "BUFF_PERS_02";
    public const string BUY_BUFF_03_ABSORB_AWAKE_ICON_NAME = "BUFF_PERS_03";

    public const string RULER_BUFF_04_ATTACK_ICON_NAME = "BUFF_RANK_01";
    /// <summary>
    /// The _D names are the inactive counterparts that OPTION_BUFF_ICON_NAME picks when isActive is
    /// false; only the ruler and guild buffs have them.
    /// </summary>
    public const string RULER_BUFF_04_ATTACK_INACTIVE_ICON_NAME = "BUFF_RANK_01_D";
    public const string RULER_BUFF_05_DEFENSE_ICON_NAME = "BUFF_RANK_02";
    public const string RULER_BUFF_05_DEFENSE_INACTIVE_ICON_NAME = "BUFF_RANK_02_D";
    public const string RULER_BUFF_06_GET_GOLD_ICON_NAME = "BUFF_RANK_03";
    public const string RULER_BUFF_06_GET_GOLD_INACTIVE_ICON_NAME = "BUFF_RANK_03_D";

    public const string GUILD_BUFF_07_ICON_NAME = "BUFF_GUIL_01";
    public const string GUILD_BUFF_07_INACTIVE_ICON_NAME = "BUFF_GUIL_01_D";

	public const string EQUIP_FRIEND_CARD_BUFF_08_ICON_NAME = "BUFF_PERS_04";


    /// <summary>
    /// Values 1 to 7 are contiguous but the friend buff is 99, so a cast of 8 names no member and
    /// the icon lookup returns string.Empty for it.
    /// </summary>
    public enum OPTION_BUFF_TYPE
    {
        BUY_BUFF_01_MAX_HP = 1,
        BUY_BUFF_02_RECOVER_HP = 2,
        BUY_BUFF_03_ABSORB_AWAKE = 3,

        RULER_BUFF_04_ATTACK = 4,
        RULER_BUFF_05_DEFENSE = 5,
        RULER_BUFF_06_GET_GOLD = 6,

        GUILD_BUFF_07 = 7,

		FRIEND_BUFF_08 = 99, 
	};


    public static int GOLD_Name_Text_ID     = 213300034;     //  골드 
    public static int JEWEL_Name_Text_ID    = 213300035;     //  보석 
    public static int BOSSKEY_Name_Text_ID  = 213300036;     //  보스 
    public static int SPECIALKEY_Name_Text_ID = 213300037;   //  특별 

    /// <summary>
    /// Each tooltip id holds the same number as the matching name id above, so both resolve to the
    /// same text.
    /// </summary>
    public static int GOLD_ToolTip_Text_ID  = 213300034;      //  골드
    public static int JEWEL_ToolTip_Text_ID = 213300035;      //  보석 
    public static int BOSSKEY_ToolTip_Text_ID = 213300036;    //  보스 
    public static int SPECIALKEY_ToolTip_Text_ID = 213300037; //  특별 

    /// <summary>
    /// Starts from string.Empty and overwrites it in the matching case. Purchased buffs ignore
    /// isActive, ruler and guild buffs return the _D name when inactive, and the friend buff
    /// returns string.Empty when inactive. Any value without a case also returns string.Empty.
    /// Example: RULER_BUFF_05_DEFENSE with isActive false gives "BUFF_RANK_02_D".
    /// </summary>
    public static string OPTION_BUFF_ICON_NAME(OPTION_BUFF_TYPE buffType, bool isActive = true)
    {
        string buffIconName = string.Empty;

        switch (buffType)
        {
            case DefineUIImgName.OPTION_BUFF_TYPE.BUY_BUFF_01_MAX_HP:
                {
                    buffIconName = BUY_BUFF_01_MAX_HP_ICON_NAME;
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.BUY_BUFF_02_RECOVER_HP:
                {
                    buffIconName = BUY_BUFF_02_RECOVER_HP_ICON_NAME;
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.BUY_BUFF_03_ABSORB_AWAKE:
                {
                    buffIconName = BUY_BUFF_03_ABSORB_AWAKE_ICON_NAME;
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_04_ATTACK:
                {
                    buffIconName = (isActive ? RULER_BUFF_04_ATTACK_ICON_NAME : RULER_BUFF_04_ATTACK_INACTIVE_ICON_NAME);
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_05_DEFENSE:
                {
                    buffIconName = (isActive ? RULER_BUFF_05_DEFENSE_ICON_NAME : RULER_BUFF_05_DEFENSE_INACTIVE_ICON_NAME);
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_06_GET_GOLD:
                {
                    buffIconName = (isActive ? RULER_BUFF_06_GET_GOLD_ICON_NAME : RULER_BUFF_06_GET_GOLD_INACTIVE_ICON_NAME);
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.GUILD_BUFF_07:
                {
                    buffIconName = (isActive ? GUILD_BUFF_07_ICON_NAME : GUILD_BUFF_07_INACTIVE_ICON_NAME);
                }
                break;

            case DefineUIImgName.OPTION_BUFF_TYPE.FRIEND_BUFF_08:
                {
                    buffIconName = (isActive ? EQUIP_FRIEND_CARD_BUFF_08_ICON_NAME : string.Empty);
                }
                break;

            default:
                break;
        }

        return buffIconName;
    }

    /*--------------------------------------------
	 Build In Text ID관련
	 ---------------------------------------------*/

    public static int AUTOSTART_Name_Text_ID(int time_)
    {
        // Values of 60 and above choose the hour text id, and everything below, including zero and
        // negatives, chooses the minute one. For example, 90 gives the _Hour id and 59 gives the
        // _Minute id.
        int textID = 0;

        if (time_ >= 60)
        {
            textID = (int)DefineBuiltInTextID.PostBox_PostMessage_AutoStart_Hour;
        }
        else
        {
            textID = (int)DefineBuiltInTextID.PostBox_PostMessage_AutoStart_Minute;
        }
        return textID;
    }

}
