	internal sealed class KeyTables {
		private static byte[] FourFirstLettersSaveBasedId = new byte[]{ 0x84, 0x3E, 0xAB, 0xC2 };
		
		private static byte[] FourFirstLettersScaleBasedId = new byte[]{ 0x4A, 0xBF, 0x3B, 240 };
	}
