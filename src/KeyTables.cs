	internal sealed class KeyTables {
		private static byte[] EvenWordMask = new byte[]{ 0x84, 0x3E, 0xAB, 0xC2 };
		
		private static byte[] OddWordMask = new byte[]{ 0x4A, 0xBF, 0x3B, 240 };

		/// <summary>
		/// Masks a key for Sha256Hasher.ProcessBlock: bytes 0-3 of every eight with the first
		/// array, bytes 4-7 with the second.
		/// </summary>
		public static byte[] EncodeKey(byte[] key) {
			byte[] encoded = new byte[key.Length];
			for (int index = 0; index < key.Length; index++) {
				// For example, index 9 uses the first array at position 1. XOR with the same masks
				// restores the key.
				byte[] mask = (index % 8 < 4) ? EvenWordMask : OddWordMask;
				encoded[index] = (byte)(key[index] ^ mask[index % 4]);
			}
			return encoded;
		}
	}
