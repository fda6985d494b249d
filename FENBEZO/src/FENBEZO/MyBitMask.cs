/*
 * Treats a 32-bit int as a set of flags. The Bit methods address a single bit by index, with the
 * index masked to 0–31, while the Flags methods take whole masks.
 */
using UnityEngine;

namespace FENBEZO
{
    public class MyBitMask
    {
        private int bitValue;
        
        public MyBitMask()
        {
            
        }
        
        public void Set(int bitValue)
        {
            this.bitValue = bitValue;
        }
        
        public void Clear()
        {
            this.bitValue = 0;
        }
        
        public void SetTotal()
        {
            // int.MaxValue sets bits 0–30 only. Bit 31, the sign bit, stays clear, so TotalSet
            // then returns 31.
            this.bitValue = int.MaxValue;
        }
        
        public void SetFlags( int tValue )
        {
            this.bitValue |= tValue;
        }

        public void ClearFlags( int tValue )
        {
            // Clears every bit that is set in tValue. For example, 1110 with 0110 gives 1000.
            this.bitValue &= ~(tValue);
        }
        
        public void SetBit(int bit)
        {
            this.bitValue |= ((1) << (bit & 31));
        }

        public void SetBit(int bit, bool setting)
        {
            if (setting == true)
            {
                this.bitValue |= ((1) << (bit & 31));
            }
            else
            {
                this.ClearBit(bit);
            }
        }
        
        public void ClearBit(int bit)
        {
            this.bitValue &= ~((1) << (bit & 31));
        }

        public bool IsEmpty()
        {
            return (this.bitValue == 0 ) ? true : false;
        }
        
        public int GetValue()
        {
            return this.bitValue;
        }
        
        public bool TestBit(int bit)
        {
            // The index is not masked here, but C# uses only the low five bits of a shift count
            // for int, so this matches SetBit's indexing.
            return ((this.bitValue & ((1) << bit)) != 0) ? true : false;
        }
        
        public bool TestFlags( int tValue )
        {
            // True only when every bit of tValue is set, so TestFlags(0) is always true.
            return ((this.bitValue & tValue) == tValue) ? true : false;
        }

        public bool TestAny(int tValue)
        {
            return ((this.bitValue & tValue) != 0) ? true : false;
        }

        public int TotalBits()
        {
            return 32;
        }
        
        public int TotalSet()
        {
            int     t1;
            int     t2 = this.TotalBits();
            int     tVal = this.bitValue;

            t1 = 0;
            // Runs exactly 32 passes, so the sign bit copied in by the arithmetic right shift is
            // never counted twice. For example, 1011 gives 3.
            for (int i = t2; i > 0; i--)
            {
                t1 = t1 + (tVal & 1);
                tVal = tVal >> 1;
            }

            return t1;
        }
    }
}
