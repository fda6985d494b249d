/*
 * Keeps up to 32 flags in one int with a reference count per flag, so a flag set several times
 * stays on until it has been cleared the same number of times. Initialize must run first because
 * it allocates the counters.
 */
namespace SolriRel
{
    /// <summary>
    /// ビットの機能拡張クラス
    /// </summary>
    /// <remarks>
    /// ただ同じフラグがいくつもあるとき消すと個数分だけ重ねておく必要がある。
    /// </remarks>
    public class BitMaskAdvance
    {
        private int maxBitCnt; // 最大フラグ数

        private int bitValue;
        /// <summary>
        /// Indexed by flag number, so bit must be 0 to maxBitCnt-1; bitValue only uses the low five
        /// bits of it.
        /// </summary>
        private int[] cntList;

        private bool isInit = false;

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize(int maxBitCnt)
        {
            this.maxBitCnt = maxBitCnt;
            this.cntList = new int[maxBitCnt];

            this.isInit = true;
        }

        /// <summary>
        /// フラグ情報を初期化する
        /// </summary>
        public void Clear()
        {
            this.bitValue = 0;

            for (int i = 0; i < this.cntList.Length; i++)
            {
                this.cntList[i] = 0;
            }
        }

        public void SetTotal()
        {
            // int.MaxValue sets flags 0 through 30; the sign bit stays clear.
            this.bitValue = int.MaxValue;

            for (int i = 0; i < this.cntList.Length; i++)
            {
                this.cntList[i] = 1;
            }
        }

        /// <summary>
        /// ビットをセットする
        /// </summary>
        public void SetBit(int bit)
        {
            this.bitValue |= (1 << (bit & 0x1F));
            this.cntList[bit]++;
        }

        public void SetBit(int bit, bool setting)
        {
            if (setting) // true でセット
            {
                this.bitValue |= (1 << (bit & 0x1F));
                this.cntList[bit]++;
            }
            else // falseでクリアー
            {
                this.ClearBit(bit);
            }
        }

        /// <summary>
        /// ビットをクリアする
        /// </summary>
        public void ClearBit(int bit)
        {
            this.cntList[bit]--;

            // Example: after SetBit(3) twice, one ClearBit(3) leaves the count at 1 and the flag
            // on; the next one clears it. Clearing a flag that was never set drops the count to
            // -1, which is reset to 0.
            if (this.cntList[bit] <= 0)
            {
                this.bitValue &= ~(1 << (bit & 0x1F));
                this.cntList[bit] = 0;
            }
        }

        /// <summary>
        /// フラグ情報が空であるかをチェックする
        /// </summary>
        public bool IsEmpty()
        {
            return this.bitValue == 0;
        }

        /// <summary>
        /// フラグ情報を取得する
        /// </summary>
        public int GetValue()
        {
            return bitValue;
        }

        /// <summary>
        /// 指定されたフラグ情報をチェックする
        /// </summary>
        public bool TestBit(int bit)
        {
            return ((this.bitValue & (1 << (bit))) != 0);
        }

        /// <summary>
        /// 指定されたフラグ情報をチェックする
        /// </summary>
        public bool TestFlags(int tValue)
        {
            // True only when every flag in tValue is set; a tValue of 0 always passes.
            return ((this.bitValue & tValue) == tValue);
        }
    }
}
