// Stand-in for the CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredLong): a long
// that is kept in memory only XOR-encrypted with a key, and read back through its conversions.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredLong
	{
		private const long DefaultCryptoKey = 444442;

		// The key given to values made from now on; values made earlier keep the key they were made with.
		private static long cryptoKey = DefaultCryptoKey;

		// 0 only in a default value, which holds 0.
		private long currentCryptoKey;
		private long hiddenValue;

		private ObscuredLong(long value)
		{
			// A key of 0 would leave the value in clear, so the default key stands in for it.
			currentCryptoKey = cryptoKey != 0 ? cryptoKey : DefaultCryptoKey;
			hiddenValue = value ^ currentCryptoKey;
		}

		public static void SetNewCryptoKey(long newKey)
		{
			cryptoKey = newKey;
		}

		private long Decrypt()
		{
			return hiddenValue ^ currentCryptoKey;
		}

		public static implicit operator ObscuredLong(long value)
		{
			return new ObscuredLong(value);
		}

		public static implicit operator long(ObscuredLong value)
		{
			return value.Decrypt();
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredLong && Decrypt().Equals(((ObscuredLong)obj).Decrypt());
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
