/*
 * Holds a unit's stats as 64 obscured integers indexed by the status-type enum, filled either from
 * level and character tables or from a monster row. Every constructor clears all slots first, so
 * any stat a source does not set stays zero. Readers convert the stored integer in one of three
 * ways: raw, divided by 10000 as a rate, or divided by 100 as a percent. The + operator builds a
 * fresh instance slot by slot, leaving both operands as they were.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class NGCStatus
{
    public NGCStatus(DBLevel dbLevel, DBCharacter dbCharacter)
    {
        // The array initializer declared at the bottom of the class runs before this constructor
        // body, so values already exists here.
        initValues();

        values[(int)DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK] = dbLevel.P_Attack;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK] = dbLevel.M_Attack;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE] = dbLevel.P_Defense;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE] = dbLevel.M_Defense;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.HP] = dbLevel.HP;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER] = dbCharacter.DefCriRate;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER] = dbCharacter.DefAttSpeed;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER] = dbCharacter.DefCriAbsorbLife;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER] = dbCharacter.DefMoveSpeed;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PER] = dbCharacter.DefCriMultiple;
    }

    public NGCStatus(NGCDBMonster monster)
    {
        initValues();

        values[(int)DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK] = monster.P_ATTACK;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK] = monster.M_ATTACK;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE] = monster.P_DEFENSE;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE] = monster.M_DEFENSE;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.HP] = monster.HP;
        // Critical stats are not set for monsters and keep the zero written by initValues.
        values[(int)DefineNGCGamePlay.STATUS_TYPE.MOVE_SPEED_PER] = monster.MOVE_SPEED;
        values[(int)DefineNGCGamePlay.STATUS_TYPE.ATTACK_SPEED_PER] = monster.ATTACK_SPEED;
	}

	public NGCStatus()
    {
        initValues();
    }

    public void init()
    {
        initValues();
    }

    private void initValues()
    {
        for (int i = 0; i < values.Length; i++)
        {
            values[i] = 0;
        }
    }

    public int GetValue(DefineNGCGamePlay.STATUS_TYPE type)
    {
        int val = (int)values[(int)type];

        return val;
    }

    public float GetValueToRate(DefineNGCGamePlay.STATUS_TYPE type)
    {
        int ret = (int)values[(int)type];

        // Stored in ten-thousandths: a stored 2500 gives 0.25.
        return ret / 10000f;
    }

	public float GetValueToPercent(DefineNGCGamePlay.STATUS_TYPE type)
	{
		int ret = (int)values[(int)type];

		// Stored in hundredths: a stored 2500 gives 25.
		return ret / 100f;
	}

    public void SetValue(DefineNGCGamePlay.STATUS_TYPE type, int val)
    {
         values[(int)type] = val;
    }

    public void AddValue(DefineNGCGamePlay.STATUS_TYPE type, int val)
    {
        int value = (int)values[(int)type];
        // Reads the current slot as an int and writes the sum back, so repeated adds accumulate.
        values[(int)type] = value + val;
    }
    public string GetStringForFloatValue(DefineNGCGamePlay.STATUS_TYPE type)
    {
        int val = (int)values[(int)type];        

        // Scales by 0.01 and truncates toward zero: 2550 gives 25.5, then the text "25%".
        return string.Format("{0}%", (int)(val * 0.01));
    }

    public static string GetAddStatusString(string val)
    {
        return string.Format(" (+{0})", val);
    }

    public static NGCStatus operator +(NGCStatus c1, NGCStatus c2)
    {
        NGCStatus sum = new NGCStatus();

        // Covers all 64 slots; the enum cast is only used as an index, so every slot is summed
        // whether or not a named status type maps to it.
        for (int n = 0; n < 64; n++)
        {
            int val1 = c1.GetValue((DefineNGCGamePlay.STATUS_TYPE)n);
            int val2 = c2.GetValue((DefineNGCGamePlay.STATUS_TYPE)n);

            int sumVal = val1 + val2;

            sum.SetValue((DefineNGCGamePlay.STATUS_TYPE)n, sumVal);
        }

        return sum;
    }

    /// <summary>
    /// The size 64 matches the loop bound in operator +; a status type cast to a value above 63
    /// would index out of range.
    /// </summary>
    private ObscuredInt[] values = new ObscuredInt[64];
}
