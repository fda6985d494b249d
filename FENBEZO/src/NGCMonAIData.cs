/// <summary>
/// 몬스터 AI 데이터 입니다.
/// </summary>
public class NGCMonAIData
{
    //자료형이 다른 변수일 경우 데이터를 얻어오기 위한 테이블
    public enum VAR_TYPE
    {
        //[float]
        OB_RADIUS              = 0  // 감지 반경
        , KEEP_DISTANCE          = 1  // 거리 유지 거리
        , SKILL_GLB_COOL         = 2  // 몬스터 스킬간 딜레이 정도 <--- 가끔사용함
        , CHASE_RADIUS           = 3  // 추적 거리
        , BACK_MV_DISTANCE       = 4  // 뒤로 이동하는 거리
        , SIDE_MV_MIN            = 5  // 옆으로 이동하는 거리의 최소값
        , SIDE_MV_MAX            = 6  // 옆으로 이동하는 거리의 최대값
        , SIDE_ST_MIN            = 7  // 옆으로 스텝을 하는 거리의 최소값
        , SIDE_ST_MAX            = 8  // 옆으로 스텝을 하는 거리의 최대값
        , CAUTION_KEEP           = 9  // 경계 상대와의 거리 유지

        //[int]
        , BACK_MV_ANGLE         = 10 //뒤로 이동하는 방향

        //[bool]
        , CHASE_OFF             = 11 //추격 여부 ON/OFF
        , ESCAPE_OFF            = 12 //후퇴 여부 ON/OFF
        , CAUTION_OFF           = 13 //경계 여부 ON/OFF
    }

    //DB의 Data(float)는 BLOB와 같은 별도 삽입이 필요하기 때문에 분리
    private const int FLOAT_COUNT = 10;
    /// <summary>
    /// These counts must match the enum groups: floats 0–9, one int at 10, and bools 11–13.
    /// </summary>
    private const int INT_COUNT = 1;
    private const int BOOL_COUNT = 3;

    /// <summary>
    /// Current values, which the setters change at runtime.
    /// </summary>
    public float[] m_ValuesF = new float[FLOAT_COUNT];
    public int[]   m_ValuesI = new int[INT_COUNT];
    public bool[]  m_ValuesB = new bool[BOOL_COUNT];

    /// <summary>
    /// Base copies are filled once in the constructor and never touched by the setters, so the
    /// values read from the database stay available.
    /// </summary>
    public float[] m_BaseValuesF = new float[FLOAT_COUNT];
    public int[]   m_BaseValuesI = new int[INT_COUNT];
    public bool[]  m_BaseValuesB = new bool[BOOL_COUNT];

    /// <summary>
    /// Fills each typed array from the database record, then copies every array element by element
    /// into its base array, so later changes to current values leave the base values untouched.
    /// </summary>
    public NGCMonAIData(NGCDBMonster dbMon)
    {
        //float
        m_ValuesF[(int)VAR_TYPE.OB_RADIUS]                 = dbMon.OB_RADIUS;
        m_ValuesF[(int)VAR_TYPE.KEEP_DISTANCE]             = dbMon.KEEP_DISTANCE;
        m_ValuesF[(int)VAR_TYPE.SKILL_GLB_COOL]            = dbMon.SKILL_GLB_COOL;
        m_ValuesF[(int)VAR_TYPE.CHASE_RADIUS]              = dbMon.CHASE_RADIUS;
        m_ValuesF[(int)VAR_TYPE.BACK_MV_DISTANCE]          = dbMon.BACK_MV_DISTANCE;
        m_ValuesF[(int)VAR_TYPE.SIDE_MV_MIN]               = dbMon.SIDE_MV_MIN;
        m_ValuesF[(int)VAR_TYPE.SIDE_MV_MAX]               = dbMon.SIDE_MV_MAX;
        m_ValuesF[(int)VAR_TYPE.SIDE_ST_MIN]               = dbMon.SIDE_ST_MIN;
        m_ValuesF[(int)VAR_TYPE.SIDE_ST_MAX]               = dbMon.SIDE_ST_MAX;
        m_ValuesF[(int)VAR_TYPE.CAUTION_KEEP]              = dbMon.CAUTION_KEEP;

        //기본 값 적용
        for (int i = 0; i < m_ValuesF.Length; i++)
        {
            m_BaseValuesF[i] = m_ValuesF[i];
        }

        //int
        m_ValuesI[GetValuePosFromInt(VAR_TYPE.BACK_MV_ANGLE)] = dbMon.BACK_MV_ANGLE;
        
        //기본 값 적용
        for (int i = 0; i < m_ValuesI.Length; i++)
        {
            m_BaseValuesI[i] = m_ValuesI[i];
        }

        //bool
        m_ValuesB[GetValuePosFromBool(VAR_TYPE.CHASE_OFF)]                 = dbMon.CHASE_OFF;
        m_ValuesB[GetValuePosFromBool(VAR_TYPE.ESCAPE_OFF)]                = dbMon.ESCAPE_OFF;
        m_ValuesB[GetValuePosFromBool(VAR_TYPE.CAUTION_OFF)]               = dbMon.CAUTION_OFF;

        //기본 값 적용
        for (int i = 0; i < m_ValuesB.Length; i++)
        {
            m_BaseValuesB[i] = m_ValuesB[i];
        }
    }

    /// <summary>
    /// Indexes directly with the enum value, so varType must be a float kind (0–9); an int or bool
    /// kind such as 10 would fall past the 10-element array.
    /// </summary>
    public void SetValueF(VAR_TYPE varType, float val)
    {
        m_ValuesF[(int)varType] = val;
    }
    public void SetValueI(VAR_TYPE varType, int val)
    {
        // BACK_MV_ANGLE (10) minus FLOAT_COUNT gives slot 0.
        m_ValuesI[GetValuePosFromInt(varType)] = val;
    }
    public void SetValueB(VAR_TYPE varType, bool val)
    {
        // CHASE_OFF (11) maps to slot 0, ESCAPE_OFF to 1 and CAUTION_OFF (13) to 2.
        m_ValuesB[GetValuePosFromBool(varType)] = val;
    }


    public float GetValueF(VAR_TYPE varType)
    {
        return m_ValuesF[(int)varType];
    }
    public float GetBaseValueF(VAR_TYPE varType)
    {
        return m_BaseValuesF[(int)varType];
    }

    public int GetValueI(VAR_TYPE varType)
    {
        return m_ValuesI[GetValuePosFromInt(varType)];
    }
    public int GetBaseValueI(VAR_TYPE varType)
    {
        return m_BaseValuesI[GetValuePosFromInt(varType)];
    }

    public bool GetValueB(VAR_TYPE varType)
    {
        return m_ValuesB[GetValuePosFromBool(varType)];
    }
    public bool GetBaseValueB(VAR_TYPE varType)
    {
        return m_BaseValuesB[GetValuePosFromBool(varType)];
    }

    public enum DATA_TYPE
    {
        FLOAT = 0
        ,INT  = 1
        ,BOOL = 2
    }
    /// <summary>
    /// Classifies by enum range: CAUTION_KEEP (9) gives FLOAT and ESCAPE_OFF (12) gives BOOL. Any
    /// value outside both ranges, including BACK_MV_ANGLE (10), falls through to INT.
    /// </summary>
    public DATA_TYPE GetValueType(VAR_TYPE varType)
    {
        if ((int)varType >= (int)VAR_TYPE.OB_RADIUS && (int)varType <= (int)VAR_TYPE.CAUTION_KEEP)//float
        { 
            return DATA_TYPE.FLOAT; 
        }
        else
        {
            if ((int)varType >= (int)VAR_TYPE.CHASE_OFF && (int)varType <= (int)VAR_TYPE.CAUTION_OFF)//bool
            {
                return DATA_TYPE.BOOL;
            }
            else//int
            {
                return DATA_TYPE.INT;
            }
        }
    }

    private int GetValuePosFromFloat(VAR_TYPE varType)
    {
        // Float kinds start at 0, so the enum value is already the slot.
        return (int)varType;
    }
    private int GetValuePosFromInt(VAR_TYPE varType)
    {
        // Relies on the int kinds starting right after the last float, at FLOAT_COUNT.
        return (int)varType - FLOAT_COUNT;
    }
    private int GetValuePosFromBool(VAR_TYPE varType)
    {
        // Uses the first bool kind as the base, so adding an int kind would require renumbering
        // the bools but not changing this method.
        return (int)varType - (int)VAR_TYPE.CHASE_OFF;
    }
    
}
