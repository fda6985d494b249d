/// <summary>
/// Splits and builds numeric web-service IDs by groups of decimal digits. Skill IDs hold the type
/// and level in their last two digits. Map IDs pack either scene, theme and map, or type, subtype,
/// theme and number, into fixed digit positions. Status IDs are offset values.
/// </summary>
public static class NGCWebConvertData {

    static public void GetActiveSkillFromWebID(int webSkillPK, out DefineNGCGamePlay.SKILL_ACTIVE_TYPE activeType, out int level) {
        // The tens digit minus one is the type index and the last digit is the level; for example,
        // 1023 gives type 1, level 3.
        int lowNumber = webSkillPK % 100;
        level = webSkillPK % 10;
        int activeTypeInt = lowNumber / 10 - 1;
        
        activeType = (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)activeTypeInt;
    }

    static public void  GetBuffSkillFromWebID(int webSkillPK, out DefineNGCGamePlay.SKILL_BUFF_TYPE buffType, out int level)
    {
        int lowNumber = webSkillPK % 100;
        level = webSkillPK % 10;
        int _buffType = lowNumber / 10 - 1;

        buffType = (DefineNGCGamePlay.SKILL_BUFF_TYPE)_buffType;
    }

    static public int GetWebOptionIDFromStatus(DefineNGCGamePlay.STATUS_TYPE statusType)
    {
        return (int)statusType + DefineWebConvert.OPTION_INTERVAL;
    }

    static public DefineNGCGamePlay.STATUS_TYPE GetStatusFromWebID(int statusID)
    {
        return (DefineNGCGamePlay.STATUS_TYPE)(statusID + 4);
    }

    // webserver용 맵ID를 게임안의 맵ID로 바꾼다
    static public void GetMapIDFromWebID(int mpaID, ref DefineNGCGamePlay.SCENE_ID sceneID, ref DefineNGCGamePlay.THEME_ID themeID, ref DefineNGCGamePlay.MAP_ID mapID)
    {
        // For example, 1203005 gives scene 12, then remainder 3005 gives theme 3 and map 5.
        int sceneIDValue = mpaID / 100000;
        int lowMapIDInfo = mpaID - sceneIDValue * 100000;

        int themeIDValue = lowMapIDInfo / 1000;
        int mapIDValue = lowMapIDInfo - themeIDValue * 1000;

        sceneID = (DefineNGCGamePlay.SCENE_ID)sceneIDValue;
        themeID = (DefineNGCGamePlay.THEME_ID)themeIDValue;
        mapID = (DefineNGCGamePlay.MAP_ID)mapIDValue;
    }

    // MapID에서 서버에서 넘겨준 상세정보로 바꾼다
    static public void GetMapDetailInfoFromMapID(int mapID, ref int mapType, ref int subType, ref int themeID, ref int mapNo)
    {
        // 서버에서 정한 맵정보는 다음과 같다.
        // 0000 00000 // 1자리 : 맵 메인 타입 (0 : % , 1 : Eng , 2 : Quest, 6: Single-User, 7 : Multi-User, 9 : ETC)
        //            // 4자리 : 서브 타입 (%일때는 Field , Town ..)
        //            // 2자리 : 테마 (Forest , Volcanon ...)
        //            // 2자리 : 맵번호 (StageMap 에 넣은 번호)
        
        mapType = mapID / 100000000;
        // For example, 701020305 gives type 7, subtype 102, theme 3 and map number 5.
        int lowInfo = mapID - mapType * 100000000;
        
        subType = lowInfo / 10000;
        lowInfo -= subType * 10000;

        themeID = lowInfo / 100;
        lowInfo -= themeID * 100;

        mapNo = lowInfo;
    }

    // 게임안에서 사용하는 맵정보를 WebMapkey로 변경
    static public int GetWebIDFromMap(DefineNGCGamePlay.MAP_TYPE mapType, int subType, int themeID, int mapNo)
    {
        // Reverses GetMapDetailInfoFromMapID: type 7, subtype 102, theme 3 and number 5 give
        // 701020305. Subtype must stay below 10000, and theme and number below 100, or the fields
        // overlap.
        return (int)mapType * 100000000 + subType * 10000 + themeID * 100 + mapNo;
    }
}
