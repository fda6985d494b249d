/*
 * Parabola finds a launch speed and angle that carry a projectile from the origin to a target
 * point under fixed gravity, then gives its position and velocity at a time t, held at the arrival
 * time; Initialize must run before any getter. MTRandom makes pseudo-random integers from a
 * 624-word table that is rebuilt in one pass once every word has been read, and each word is
 * scrambled on the way out. Its constructor seeds it at once from Unity's Random, and
 * SetRandomSeed can reseed it later.
 */
using UnityEngine;

public class Parabola
{
    private float tarX;//目的地x座標
    private float tarY;//目的地y座標
    private float v;//射出速度

    private float vx;//射出x速度成分
    private float vy;//射出y速度成分



    private const float GRAVITY = 9.81f;
    private float angle;//射出角度
    private float rad;//射出角
    private float g;//重力加速度
    private float elapsedTime;//経過時間

    private float tan;
    private float cos;
    // コンストラクタ

    public Parabola()
    {

    }
    // 初期化

    public void Initialize(float p_tarX, float p_tarY, float p_angle)
    {//角度を指定するとき
        tarX = p_tarX;//目的地x座標
        tarY = p_tarY;//目的地y座標
        angle = p_angle;//射出角度
        g = GRAVITY;

        bool flag = false;
        float x = tarX;
        float y = tarY;

        if (p_angle > 0.0f && p_angle < 90.0f)
        {
            //角度指定であらかじめ判別できる場合
            rad = angle * Mathf.Deg2Rad;
            tan = Mathf.Tan(rad);
            cos = Mathf.Cos(rad);
            // Solving y = x·tanθ − g·x²/(2v²cos²θ) for v gives v = x/cosθ·√(g/(2(x·tanθ − y))).
            // For example, x=10, y=0, angle=45: check=9.81/20=0.4905, so v≈10/0.7071·0.7004≈9.905.
            // If check ≤ 0, the target is on or above the launch line, so no speed works.
            float check = g / (2.0f * (x * tan - y));
            if (check > 0.0f)
            {
                v = x / cos * Mathf.Sqrt(check);
            }
            else
            {
                flag = true;
            }
        }
        else
        {

            flag = true;
        }

        if (flag)
        {
            //あらかじめ角度が指定されていない場合や、指定した角度では目的地にたどり着けない場合　
            //あらゆる角度の場合でのvを求める
            v = Mathf.Sqrt(g * (y + Mathf.Sqrt(x * x + y * y)));
            // v above is the lowest speed that reaches (x,y). With it, this discriminant is zero
            // in exact maths, so rounding decides the branch. Both branches give about
            // atan(v²/(g·x)); for x=10, y=0 that is atan(1)=45°.
            float tmpv = v * v * v * v - g * (g * x * x + 2.0f * y * v * v);
            if (tmpv > 0.0f)
            {
                // Taking the smaller of the two angle roots picks the flatter arc.
                rad = Mathf.Min(Mathf.Atan((v * v + Mathf.Sqrt(tmpv)) / (g * x)), Mathf.Atan((v * v - Mathf.Sqrt(tmpv)) / (g * x)));
            }
            else
            {
                rad = Mathf.Atan((v * v) / (g * x));
            }
            tan = Mathf.Tan(rad);
            cos = Mathf.Cos(rad);
        }
        // The components come from rad and not from angle, so they stay right when the fallback
        // replaced the given angle.
        vx = v * Mathf.Cos(rad);
        vy = v * Mathf.Sin(rad);

        elapsedTime = getElapsedTime();
    }


    // 経過時間を算出
    public float getElapsedTime()
    {
        // This solves vy·t − g·t²/2 = tarY and takes the larger root, the crossing on the way
        // down. With vy≈7.004 and tarY=0, t≈1.428, and vx·t≈10 hits the target. The result is 0
        // when that height is never reached.
        if (vy * vy - 2.0f * g * this.tarY > 0.0f)
        {
            return (vy + Mathf.Sqrt(vy * vy - 2.0f * g * this.tarY)) / g;//二次方程式の解の公式
        }
        return 0.0f;
    }


    // 水平方向の速度Vx
    public float getVx(float t = -1.0f)
    {
        return vx;
    }


    // 垂直方向の速度Vy
    public float getVy(float t = -1.0f)
    {
        // If t ≤ 0 it returns the launch value. A later t is held at elapsedTime, so after arrival
        // the getters keep returning the arrival state.
        if (t <= 0.0f)
        {
            return vy;
        }
        else
        {
            if (t >= elapsedTime)
            {
                t = elapsedTime;
            }

            return -g * t + vy;
        }
    }


    // 水平方向の位置x
    public float getX(float t = -1.0f)
    {
        if (t <= 0.0f)
        {
            return 0.0f;
        }
        else
        {
            if (t >= elapsedTime)
            {
                t = elapsedTime;
            }

            return vx * t;
        }
    }


    // 垂直方向の位置y
    public float getY(float t = -1.0f)
    {
        if (t <= 0.0f)
        {
            return 0.0f;
        }
        else
        {
            if (t >= elapsedTime)
            {
                t = elapsedTime;
            }

            return -0.5f * g * t * t + vy * t;
        }
    }


    //与えたX座標から放物線の高さを返す
    public float getYformX(float x)
    {
        // This works from the stored v, tan and cos with no time term, so x is not held to the
        // target range.
        return x * tan - g * x * x / (2 * v * v * cos * cos);
    }
}



public class MTRandom
{
    // メルセンヌツイスタ用の、符号無32bit整数の列。
    private long[] mt;
    // mtの中の、次に使用する値の位置。
    private int mti;

    // 624 = 0x270
    private readonly long CMATH_N = 624L;
    // 397 = 0x18d
    private readonly long CMATH_M = 397L;
    // 0x9908b0df
    private readonly long CMATH_MATRIX_A = 0x9908b0dfL;
    // Most significant w-r bits
    // 0x80000000
    private readonly long CMATH_UPPER_MASK = 0x80000000L;
    // Least significant r bits
    // 0x7fffffff
    private readonly long CMATH_LOWER_MASK = 0x7fffffffL;
    // 0x9d2c5680
    private readonly long CMATH_TEMPERING_MASK_B = 0x9d2c5680L;
    // 0xefc60000
    private readonly long CMATH_TEMPERING_MASK_C = 0xefc60000L;

    private long rseed = 1;


    public MTRandom()
    {
        mt = new long[CMATH_N];
        // N+1 marks "never seeded" for GetRandom, but Randomize below seeds at once and sets mti
        // to N.
        mti = (int)CMATH_N + 1;

        Randomize();
    }



    private long CMATH_TEMPERING_SHIFT_U(long y)
    {
        return (y >> 11);
    }

    private long CMATH_TEMPERING_SHIFT_S(long y)
    {
        return (y << 7);
    }

    private long CMATH_TEMPERING_SHIFT_T(long y)
    {
        return (y << 15);
    }

    private long CMATH_TEMPERING_SHIFT_L(long y)
    {
        return (y >> 18);
    }

    public long GetRandom()
    {
        long y;
        long[] mag01 = { 0, CMATH_MATRIX_A };
        /* mag01[x] = x * MATRIX_A  for x=0,1 */

        if (mti >= CMATH_N)
        { /* generate N words at one time */
            if (mti == CMATH_N + 1) /* if SetRandomSeed() has not been called, */
                SetRandomSeed(4357);/* a default initial seed is used   */

            int kk;
            // Each new word joins the top bit of mt[kk] with the low 31 bits of mt[kk+1], shifts
            // it, XORs it with the word M places ahead and adds MATRIX_A when the low bit is set.
            // The second loop wraps that index with kk+(M−N).
            for (kk = 0; kk < CMATH_N - CMATH_M; kk++)
            {
                y = (mt[kk] & CMATH_UPPER_MASK) | (mt[kk + 1] & CMATH_LOWER_MASK);
                mt[kk] = mt[kk + CMATH_M] ^ (y >> 1) ^ mag01[y & 0x1];
            }
            for (; kk < CMATH_N - 1L; kk++)
            {
                y = (mt[kk] & CMATH_UPPER_MASK) | (mt[kk + 1] & CMATH_LOWER_MASK);
                mt[kk] = mt[kk + (CMATH_M - CMATH_N)] ^ (y >> 1) ^ mag01[y & 0x1];
            }
            // The last word pairs with mt[0] to close the ring.
            y = (mt[CMATH_N - 1L] & CMATH_UPPER_MASK) | (mt[0] & CMATH_LOWER_MASK);
            mt[CMATH_N - 1L] = mt[CMATH_M - 1L] ^ (y >> 1) ^ mag01[y & 0x1];

            mti = 0;
        }

        y = mt[mti++];
        // These shift-and-mask steps scramble each word; all values stay within 32 bits.
        y = y ^ CMATH_TEMPERING_SHIFT_U(y);
        y = y ^ (CMATH_TEMPERING_SHIFT_S(y) & CMATH_TEMPERING_MASK_B);
        y = y ^ (CMATH_TEMPERING_SHIFT_T(y) & CMATH_TEMPERING_MASK_C);
        y = y ^ CMATH_TEMPERING_SHIFT_L(y);

        return y;


    }


    // =====================================================================
    // 指定範囲内の整数の乱数を返す
    // =====================================================================
    public long GetRandom(long toMax)
    {

        if (toMax == 0)
        {
            return 0;
        }

        // Words are non-negative, so a positive toMax gives 0..toMax−1.
        return GetRandom() % toMax;
    }





    // =====================================================================
    // 指定範囲内の浮動小数点の乱数を返す
    // =====================================================================
    public float GetRandom(float toMax)
    {

        if (toMax <= 0)
        {
            return 0;
        }



        // The step size is 0.0001. For toMax=1.5, maxInt=15000 and the result falls in 0..1.4999.
        int maxInt = (int)(toMax * 10000);


        return (GetRandom() % maxInt) * 0.0001f;
    }











    // =====================================================================
    // シードのセット
    // =====================================================================
    public void SetRandomSeed(long seed)
    {


        // Each later word is 69069 times the one before, kept to 32 bits. The loop ends with mti
        // == N, so the next GetRandom rebuilds the whole table.
        mt[0] = seed & 0xffffffffL;
        mti = 1;

        while (mti < CMATH_N)
        {
            mt[mti] = (69069L * mt[mti - 1]) & 0xffffffffL;
            mti++;
        }

        // シードを保存
        rseed = seed;
    }



    // =====================================================================
    // シードの取得
    // =====================================================================
    public long GetRandomSeed()
    {
        return rseed;
    }




    // =====================================================================
    // ランダマイズ
    // =====================================================================
    public void Randomize()
    {
        // Unity's int Range leaves out its maximum, so the seed is 1..999998. GetRandomSeed
        // returns it so the same run can be replayed.
        SetRandomSeed(Random.Range(1, 999999));
    }
}
