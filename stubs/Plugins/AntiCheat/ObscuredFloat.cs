// Stand-in for the CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat): a float
// whose bits are kept in memory only XOR-encrypted with a key, and read back through its conversions.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredFloat
	{
		private const int DefaultCryptoKey = 230887;

		// The key given to values made from now on; values made earlier keep the key they were made with.
		private static int cryptoKey = DefaultCryptoKey;

		// 0 only in a default value, whose bits 0 are the float 0.
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredFloat(float value)
		{
			// A key of 0 would leave the bits in clear, so the default key stands in for it.
			currentCryptoKey = cryptoKey != 0 ? cryptoKey : DefaultCryptoKey;
			hiddenValue = BitConverter.SingleToInt32Bits(value) ^ currentCryptoKey;
		}

		public static void SetNewCryptoKey(int newKey)
		{
			cryptoKey = newKey;
		}

		private float Decrypt()
		{
			return BitConverter.Int32BitsToSingle(hiddenValue ^ currentCryptoKey);
		}

		public static implicit operator ObscuredFloat(float value)
		{
			return new ObscuredFloat(value);
		}

		public static implicit operator float(ObscuredFloat value)
		{
			return value.Decrypt();
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredFloat && Decrypt().Equals(((ObscuredFloat)obj).Decrypt());
		}

		public override int GetHashCode()
		{
			return Decrypt().GetHashCode();
		}

		public override string ToString()
		{
			return Decrypt().ToString();
		}
	}
}
