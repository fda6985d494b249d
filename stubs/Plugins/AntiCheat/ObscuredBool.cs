// Stand-in for the CodeStage Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes.ObscuredBool): a bool
// that is kept in memory only as a code XOR-encrypted with a key, and read back through its conversions.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	[Serializable]
	public struct ObscuredBool
	{
		private const byte DefaultCryptoKey = 215;

		// The codes of true and false before encryption; any other code read back is false.
		private const int TrueCode = 0x5A3;
		private const int FalseCode = 0x1C6;

		// The key given to values made from now on; values made earlier keep the key they were made with.
		private static byte cryptoKey = DefaultCryptoKey;

		// 0 only in a default value, which holds false.
		private byte currentCryptoKey;
		private int hiddenValue;

		private ObscuredBool(bool value)
		{
			// A key of 0 would leave the code in clear, so the default key stands in for it.
			currentCryptoKey = cryptoKey != 0 ? cryptoKey : DefaultCryptoKey;
			hiddenValue = (value ? TrueCode : FalseCode) ^ currentCryptoKey;
		}

		public static void SetNewCryptoKey(byte newKey)
		{
			cryptoKey = newKey;
		}

		private bool Decrypt()
		{
			return currentCryptoKey != 0 && (hiddenValue ^ currentCryptoKey) == TrueCode;
		}

		public static implicit operator ObscuredBool(bool value)
		{
			return new ObscuredBool(value);
		}

		public static implicit operator bool(ObscuredBool value)
		{
			return value.Decrypt();
		}

		public override bool Equals(object obj)
		{
			return obj is ObscuredBool && Decrypt().Equals(((ObscuredBool)obj).Decrypt());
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
