/*
 * Tests TransformWriteStream and AesDecryptStream as a pair. Data written through one with given
 * encrypt and authenticate flags and fixed keys must read back through the other with the same
 * flags. The encoded length follows the flags, altered or shortened input must raise
 * IncorrectDataException, and both streams must refuse bad buffer arguments. Encode and Decode
 * move data in small odd-sized pieces, so blocks are split across calls.
 */
using System;
using System.IO;
using SolleLio.Security;
using Xunit;

namespace Security.Tests
{
	public class StreamTests
	{
		/// <summary>
		/// Both keys are 32 bytes, filled from fixed seeds in the static constructor so every run
		/// uses the same keys.
		/// </summary>
		private static readonly byte[] HashKey = new byte[32];
		private static readonly byte[] AesKey = new byte[32];

		static StreamTests()
		{
			new Random(3).NextBytes(HashKey);
			new Random(4).NextBytes(AesKey);
		}

		[Fact]
		public void DataWrittenIsReadBackForEveryFlagCombination()
		{
			foreach (bool encrypt in new[] { false, true })
			{
				foreach (bool authenticate in new[] { false, true })
				{
					foreach (int length in new[] { 0, 15, 16, 17 })
					{
						byte[] data = new byte[length];
						new Random(length).NextBytes(data);
						byte[] encoded = Encode(data, encrypt, authenticate);
						// Encryption pads to whole 16-byte blocks and adds a full block when the
						// length is already a multiple of 16, and authentication adds 32 bytes.
						// Length 16 with both flags gives 32 + 32 = 64, and length 15 gives 16 +
						// 32 = 48.
						long expected = (encrypt ? (length / 16 + 1) * 16 : length) + (authenticate ? 32 : 0);
						Assert.Equal(expected, encoded.Length);
						if (encrypt && length > 0)
						{
							// With encryption, the first bytes written differ from the data.
							Assert.NotEqual(data, encoded.AsSpan(0, length).ToArray());
						}
						Assert.Equal(data, Decode(encoded, encrypt, authenticate));
					}
				}
			}
		}

		[Fact]
		public void ChangedOrCutDataIsRefused()
		{
			byte[] data = new byte[40];
			new Random(5).NextBytes(data);
			foreach (bool encrypt in new[] { false, true })
			{
				byte[] encoded = Encode(data, encrypt, true);
				// Flipping one bit anywhere, in the data or in the 32 bytes that authentication
				// adds, must be detected.
				for (int index = 0; index < encoded.Length; index++)
				{
					byte[] changed = (byte[])encoded.Clone();
					changed[index] ^= 0x10;
					Assert.Throws<IncorrectDataException>(() => Decode(changed, encrypt, true));
				}
				// 20 bytes is shorter than the 32 bytes that authentication adds.
				Assert.Throws<IncorrectDataException>(() => Decode(new byte[20], encrypt, true));
			}
			// Without authentication, 40 bytes encrypt to 48; cutting them to 40 leaves a partial
			// block, which is refused.
			byte[] cut = Encode(data, true, false).AsSpan(0, 40).ToArray();
			Assert.Throws<IncorrectDataException>(() => Decode(cut, true, false));
		}

		[Fact]
		public void StreamsCheckTheirArguments()
		{
			Stream writer = new TransformWriteStream(new MemoryStream(), true, true, HashKey, AesKey);
			Stream reader = new AesDecryptStream(new MemoryStream(new byte[64]), true, true, HashKey, AesKey);
			foreach (Stream stream in new[] { writer, reader })
			{
				// The writer is called through Write and the reader through Read, so both streams
				// face the same bad arguments.
				Action<byte[], int, int> call = stream.CanWrite ? stream.Write : (buffer, offset, count) => stream.Read(buffer, offset, count);
				Assert.Throws<ArgumentException>(() => call(null, 0, 1));
				Assert.Throws<ArgumentOutOfRangeException>(() => call(new byte[4], 0, -1));
				Assert.Throws<ArgumentOutOfRangeException>(() => call(new byte[4], -1, 1));
				// Offset 2 plus count 3 runs past the end of a 4-byte buffer.
				Assert.Throws<ArgumentOutOfRangeException>(() => call(new byte[4], 2, 3));
			}
		}

		private static byte[] Encode(byte[] data, bool encrypt, bool authenticate)
		{
			MemoryStream output = new MemoryStream();
			using (Stream stream = new TransformWriteStream(output, encrypt, authenticate, HashKey, AesKey))
			{
				// Written in pieces of 7 bytes, so blocks are filled across several writes.
				for (int offset = 0; offset < data.Length; offset += 7)
				{
					stream.Write(data, offset, Math.Min(7, data.Length - offset));
				}
			}
			return output.ToArray();
		}

		private static byte[] Decode(byte[] encoded, bool encrypt, bool authenticate)
		{
			MemoryStream clear = new MemoryStream();
			using (Stream stream = new AesDecryptStream(new MemoryStream(encoded), encrypt, authenticate, HashKey, AesKey))
			{
				// A 5-byte buffer makes reads end in the middle of blocks.
				byte[] buffer = new byte[5];
				int read;
				while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					clear.Write(buffer, 0, read);
				}
			}
			return clear.ToArray();
		}
	}
}
