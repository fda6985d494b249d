// Stand-in for the iFun engine client plug-in (Fun.Encryptor): encrypts and decrypts a body in place for one
// EncryptionType. The iFun engine's own ciphers (kIFunEngine1Encryption, kIFunEngine2Encryption) are not
// reproduced here: their Encrypt and Decrypt refuse with -1, which the callers treat as an error. The dummy
// encryption leaves the bytes as they are.
using System;

namespace Fun
{
	public class Encryptor
	{
		private readonly EncryptionType encryption_;

		private Encryptor(EncryptionType encryption)
		{
			encryption_ = encryption;
		}

		public static Encryptor Create(EncryptionType encryption)
		{
			return new Encryptor(encryption);
		}

		public EncryptionType encryption
		{
			get { return encryption_; }
		}

		// True when this stand-in can carry out the encryption.
		internal bool Available
		{
			get { return encryption_ == EncryptionType.kDummyEncryption; }
		}

		// Writes src encrypted into dst; returns the byte count, or -1 when refused. out_header gets the
		// header the receiver needs (none for the dummy encryption).
		public int Encrypt(ArraySegment<byte> src, ArraySegment<byte> dst, ref string out_header)
		{
			if (!Available)
			{
				DebugUtils.LogError("Encryptor: " + encryption_ + " is not available in this client.");
				return -1;
			}
			return Copy(src, dst);
		}

		// Writes src decrypted into dst; returns the byte count, or -1 when refused.
		public int Decrypt(ArraySegment<byte> src, ArraySegment<byte> dst, string in_header)
		{
			if (!Available)
			{
				DebugUtils.LogError("Encryptor: " + encryption_ + " is not available in this client.");
				return -1;
			}
			return Copy(src, dst);
		}

		private static int Copy(ArraySegment<byte> src, ArraySegment<byte> dst)
		{
			if (dst.Count < src.Count)
				return -1;
			if (src.Array != dst.Array || src.Offset != dst.Offset)
				Buffer.BlockCopy(src.Array, src.Offset, dst.Array, dst.Offset, src.Count);
			return src.Count;
		}
	}
}
