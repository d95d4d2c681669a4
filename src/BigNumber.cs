/*
 * An unsigned big integer stored as 32-bit words, lowest word first. Every constructor and mutator
 * normalizes, so the top word is never zero and zero is the empty array; the comparisons depend on
 * that. Since this is a struct holding an array, copies share the words, so Duplicate should come
 * before mutating a value that must stay unchanged.
 */
using System;
using System.Linq;

	internal struct BigNumber : ICloneable {
		#region Fields
		private uint[] _digits;
		#endregion

		public BigNumber(uint value = 0u) {
			if (0 == value) {
				_digits = new uint[0];
			}
			else {
				_digits = new uint[] { value };
			}
		}
		

		public BigNumber(uint[] digits) {
			_digits = digits;
			Normalize();
		}
		

		public BigNumber(byte[] bytes, bool littleEndian = true) {
			_digits = null;

			if (littleEndian) {
				SetFromBytesLittleEndian(bytes);
			}
			else {
				SetFromBytesBigEndian(bytes);
			}
		}


		/// <summary>
		/// Packs four bytes into each word, lowest byte lowest: {01,02,03,04,05} gives words
		/// 0x04030201 and 0x05.
		/// </summary>
		public void SetFromBytesLittleEndian(byte[] bytes) {
			int length = (bytes.Length + 4 - 1) / 4;
			int shift = 0;
			_digits = new uint[length];
			
			int index = -1;
			for (int position = 0; position < bytes.Length; position++) {
				if (0 == (position % 4)) {
					_digits[++index] = bytes[position];
					shift = 0;
				}
				else {
					shift += 8;
					_digits[index] += ((uint)bytes[position]) << shift;
				}
			}
			Normalize();
		} 
		

		public void SetFromBytesBigEndian(byte[] bytes) {
			int length = (bytes.Length + 4 - 1) / 4;
			_digits = new uint[length];

			int index = length;
			for (int position = 0; position < bytes.Length; position++) {
				// A new word starts whenever a multiple of four bytes remains: {05,04,03,02,01}
				// puts 05 in word 1, then builds 0x04030201 in word 0.
				if ((0 == position) || (0 == ((bytes.Length - position) % 4))) {
					_digits[--index] = bytes[position];
				}
				else {
					_digits[index] <<= 8;
					_digits[index] += bytes[position];
				}
			}
			Normalize();
		} 

		
		/// <summary>
		/// Writes exactly length bytes, filling with zeros or dropping high bytes: words 0x04030201
		/// and 5 give 01 02 03 04 05 00 for length 6 and 01 02 03 for length 3.
		/// </summary>
		public byte[] ToBytesLittleEndian(int length) {
			if (length < 0) {
				throw new SolleLio.Security.PositiveBigIntegerException();
			}
			byte[] bytes = new byte[length];
			int index = -1;
			uint digit = 0;
			
			for (int position = 0; position < bytes.Length; position++) {
				if (0 == (position % 4)) {
					++index;
					if (index < _digits.Length) {
						digit = _digits[index];
					}
					else {
						digit = 0;
					}
				}
				bytes[position] = (byte)digit;
				digit >>= 8;
			}
			return bytes;
		}

		
		public byte[] ToBytesBigEndian(int length) {
			byte[] bytes = ToBytesLittleEndian(length);

			System.Array.Reverse(bytes);
			return bytes;
		}

		
		public uint GetDigit(int index) {
			return _digits[index];
		}


		public int DigitCount() {
			return _digits.Length;
		}
			
			
		public bool IsZero() {
			return (0 == _digits.Length);
		}
		

		#region Operators
		public static BigNumber operator *(BigNumber left, BigNumber right) {
			uint[] product = null;

			if ((left.IsZero() || right.IsZero())) {
				product = new uint[0];
			}
			else {
				// Schoolbook multiplication; the product cannot need more words than both inputs
				// together, and the constructor trims an unused top word.
				product = new uint[(left.DigitCount() + right.DigitCount())];
				
				for (int index = 0; index < product.Length; index++) {
					product[index] = 0u;
				}
				for (int leftIndex = 0; leftIndex < left.DigitCount(); leftIndex++) {
					ulong leftDigit = left.GetDigit(leftIndex);
					uint carry = 0u;
					for (int rightIndex = 0; rightIndex < right.DigitCount(); rightIndex++) {
						ulong rightDigit = right.GetDigit(rightIndex);
						// This cannot overflow a ulong, since (2^32-1)^2 + 2(2^32-1) = 2^64-1.
						ulong sum = leftDigit * rightDigit;
						sum += carry;
						sum += product[(leftIndex + rightIndex)];
						product[(leftIndex + rightIndex)] = (uint)sum;
						carry = (uint)(sum >> 32);
					}
					if (0 != carry) {
						// No earlier row has written this slot yet, so the carry can be assigned
						// rather than added.
						product[(leftIndex + right.DigitCount())] = carry;
					}
				}
			}

			return new BigNumber(product);
		}
		
		public static bool operator >=(BigNumber left, BigNumber right) {
			bool result = true;

			// With normalized words, more words means a larger value; when both have the same
			// count, the words are compared from the top down.
			if (left.DigitCount() > right.DigitCount()) {
				result = true;
			}
			else if (left.DigitCount() < right.DigitCount()) {
				result = false;
			}
			else {
				bool equal = true;
				int index = left.DigitCount();

				for (;((0 < index) && (true == equal)); index--, equal = (left.GetDigit(index) == right.GetDigit(index))) {
				}
				if (true == equal) {
					result = true;
				}
				else {
					result = left.GetDigit(index) >= right.GetDigit(index);
				}
			}
			
			return result;
		}

		
		public static bool operator <=(BigNumber left, BigNumber right) {
			return right >= left;
		}
		#endregion endof operators


		#region Methods
		public BigNumber Duplicate() {
			return (BigNumber)this.Clone();
		}


		public object Clone() {
			BigNumber copy;
			copy._digits = new uint[_digits.Length];
			
			for (int index = 0; index < copy.DigitCount(); index++) {
				copy._digits[index] = _digits[index];
			}
			return copy;
		}


		/// <summary>
		/// Shifts right by 32 bits per word: removing 1 from [a, b, c] leaves [b, c]; removing all
		/// of them or more gives zero.
		/// </summary>
		public void RemoveLowDigits(int count) {
			if (count < 0) {
				throw new SolleLio.Security.PositiveBigIntegerException();
			}
			if (0 < count) {
				if (count >= _digits.Length) {
					System.Array.Resize<uint>(ref _digits, 0);
				}
				else {
					int remaining = _digits.Length - count;
					
					for (int index = 0; index < remaining; index++) {
						_digits[index] = _digits[(index + count)];
					}
					
					System.Array.Resize<uint>(ref _digits, remaining);
				}
			}
		}
		

		/// <summary>
		/// Keeps the low length words, which is the value modulo 2^(32*length), and then normalizes
		/// because the new top word may be zero.
		/// </summary>
		public void Truncate(int length) {
			if ((0 <= length) && (length < _digits.Length)) {
				System.Array.Resize<uint>(ref _digits, length);
				Normalize();
			}
		}
		

		/// <summary>
		/// Leaves the value unchanged and returns false when other is larger; otherwise it
		/// subtracts with borrow through the words of other and then carries the borrow up.
		/// </summary>
		public bool SubtractIfGreaterOrEqual(BigNumber other) {
			bool greaterOrEqual = (this >= other);

			if (greaterOrEqual) {
				bool borrow = false;
				for (int index = 0; index < other.DigitCount(); index++) {
					ulong digit = _digits[index];
					ulong subtrahend = other.GetDigit(index);
					if (borrow) {
						++subtrahend;
					}
					if (digit >= subtrahend) {
						ulong difference = digit - subtrahend;
						_digits[index] = (uint)difference;
						borrow = false;
					}
					else {
						ulong borrowed = digit + 4294967296ul;
						borrowed -= subtrahend;
						_digits[index] = (uint)borrowed;
						borrow = true;
					}
				}
				for (int index = other.DigitCount(); ((true == borrow) && (index < _digits.Length)); index++) {
					if (_digits[index] > 0u) {
						--_digits[index];
						borrow = false;
					}
					else {
						_digits[index] = 0xFFFFFFFF;
					}
				}
				Normalize();
			}
			return greaterOrEqual;
		}
		

		/// <summary>
		/// With words [x, 5] the result is 32 + 3 = 35; zero gives 0.
		/// </summary>
		public int BitLength() {
			int bits = 0;
			
			if (0 < _digits.Length) {
				int top = (_digits.Length - 1);
				bits = top * 32;
				
				for (uint digit = _digits[top]; (0 != digit); digit >>= 1) {
					++bits;
				}
			}
			return bits;
		}
		

		/// <summary>
		/// Bits above the top word, or negative positions, read as clear.
		/// </summary>
		public bool GetBit(int bit) {
			bool isSet = false;
			
			if (bit >= 0) {
				int index = (bit / 32);
				
				if (index < _digits.Length) {
					uint digit = _digits[index];
					int shift = (bit % 32);
					
					isSet = (0 != ((digit >> shift) & 1));
				}
			}
			return isSet;
		}
		

		/// <summary>
		/// Counts the bytes up to the top nonzero byte, plus one more when that byte has its high
		/// bit set: 0x7F gives 1, 0x80 gives 2 and 0x0180 gives 2.
		/// </summary>
		public int ByteLength() {
			int bytes = 0;
			
			if (0 < _digits.Length) {
				int top = _digits.Length - 1;
				bytes = top * 4;
				
				uint digit = _digits[top];
				bool highBitSet = false;
				
				while (0 != digit) {
					++bytes;
					highBitSet = (0 != (digit & 128));
					digit >>= 8;
				}
				if (true == highBitSet) {
					++bytes;
				}
			}
			
			return bytes;
		}
		#endregion endof methods


		private void Normalize() {
			int length = _digits.Length;
			bool found = false;
			while (0 < length && !found) {
				--length;
				found = (0 != _digits[length]);
			}
			
			if (true == found) {
				System.Array.Resize<uint>(ref _digits, length + 1);
			}
			else {
				System.Array.Resize<uint>(ref _digits, 0);
			}
		}
	}
