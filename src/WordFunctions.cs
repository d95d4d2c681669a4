	/// <summary>
	/// The SHA-256 word functions: rotations, shifts, the two large and two small sigma mixes,
	/// Choose and Majority. RotateRight and ShiftRight return the input unchanged for counts of 32
	/// or more, while every count used here is below 32.
	/// </summary>
	internal sealed class WordFunctions {
		public static uint RotateRight(uint value, uint count) {
			if (count >= 32u) {
				return value;
			}
			return ((value >> (int)count) | ((value << (32 - (int)count))));
		}

		
		public static uint ShiftRight(uint value, uint count) {
			if (count >= 32u) {
				return value;
			}
			return value >> (int)count;
		}

		
		public static uint BigSigma0(uint value) {
			return (RotateRight(value, 2u) ^ RotateRight(value, 13u) ^ RotateRight(value, 22u));
		}

		
		public static uint BigSigma1(uint value) {
			return (RotateRight(value, 6u) ^ RotateRight(value, 11u) ^ RotateRight(value, 25u));
		}

		
		public static uint SmallSigma0(uint value) {
			return (RotateRight(value, 7u) ^ RotateRight(value, 18u) ^ ShiftRight(value, 3u));
		}

		
		public static uint SmallSigma1(uint value) {
			return (RotateRight(value, 17u) ^ RotateRight(value, 19u) ^ ShiftRight(value, 10u));
		}

		
		public static uint Choose(uint x, uint y, uint z) {
			return (x & y) | (~x & z);
		}

		
		public static uint Majority(uint x, uint y, uint z) {
			return (x & y) ^ (x & z) ^ (y & z);
		}
	}
