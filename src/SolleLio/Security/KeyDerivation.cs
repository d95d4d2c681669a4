using System.Security.Cryptography;

namespace SolleLio.Security
{
	/// <summary>
	/// The AES key and IV with which HardDiscContainer encrypts its files.
	/// </summary>
	internal static class KeyDerivation
	{
		/// <summary>
		/// The SHA-256 of the string, each character taken as a printable ASCII byte.
		/// </summary>
		public static byte[] ComputeAesKey(string value)
		{
			byte[] bytes = new byte[value.Length];
			for (int index = 0; index < value.Length; index++)
			{
				bytes[index] = AsciiHelper.ToPrintableByte(value[index]);
			}
			return SHA256.HashData(bytes);
		}

		public static byte[] ComputeAesIV()
		{
			return AesHelper.DefaultIv;
		}
	}
}
