// Stand-in for the CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt): an int
// that is kept in memory only XOR-encrypted with a key, and read back through its conversions.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredInt
	{
		private const int DefaultCryptoKey = 444444;

		// The key given to values made from now on; values made earlier keep the key they were made with.
		private static int cryptoKey = DefaultCryptoKey;

		// 0 only in a default value, which holds 0.
		private int currentCryptoKey;
		private int hiddenValue;

		private ObscuredInt(int value)
		{
			// A key of 0 would leave the value in clear, so the default key stands in for it.
			currentCryptoKey = cryptoKey != 0 ? cryptoKey : DefaultCryptoKey;
			hiddenValue = value ^ currentCryptoKey;
		}

		public static void SetNewCryptoKey(int newKey)
		{
			cryptoKey = newKey;
		}

		private int Decrypt()
		{
			return hiddenValue ^ currentCryptoKey;
		}

		public static implicit operator ObscuredInt(int value)
		{
			return new ObscuredInt(value);
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.Decrypt();
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredInt && Decrypt().Equals(((ObscuredInt)obj).Decrypt());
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
