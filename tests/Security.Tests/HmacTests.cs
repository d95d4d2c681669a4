/*
 * Checks KeySchedule and Sha256Hasher against the library's HMACSHA256 for message lengths around
 * the 64-byte block edges, and checks that the hasher refuses bad input. A fixed seed gives the
 * same key and messages on every run.
 */
using System;
using System.Security.Cryptography;
using Xunit;

namespace Security.Tests
{
	public class HmacTests
	{
		[Fact]
		public void KeyScheduleGivesTheHmacSha256OfTheKey()
		{
			Random random = new Random(1);
			byte[] key = new byte[32];
			random.NextBytes(key);
			KeySchedule schedule = new KeySchedule(key);
			// A 55-byte message plus 1 padding byte and 8 length bytes fills exactly one 64-byte
			// block, while 56 needs two; 64 is one whole block, and 0 and 1000 cover empty and
			// multi-block input.
			foreach (int length in new[] { 0, 55, 56, 64, 1000 })
			{
				byte[] message = new byte[length];
				random.NextBytes(message);
				Assert.Equal(HMACSHA256.HashData(key, message), schedule.ComputeHash(message));
			}
			// Hashing the first bytes of a longer array gives the hash of those bytes alone.
			Sha256Hasher hasher = new Sha256Hasher();
			Sha256State state = new Sha256State();
			// 0x36 is the HMAC inner pad byte, so the state holds the key block mixed into the
			// inner hash.
			hasher.ProcessBlock(KeyTables.EncodeKey(key), 0x36, new CryptoTables().GetTableByName(StringDecoder.Decode(-696396423)), state);
			Assert.Equal(hasher.ComputeHash(state, new byte[10], 10), hasher.ComputeHash(state, new byte[100], 10));
		}

		[Fact]
		public void HasherRefusesAWrongKeyLengthAndAnUnpreparedState()
		{
			Sha256Hasher hasher = new Sha256Hasher();
			HashState tables = new CryptoTables().GetTableByName(StringDecoder.Decode(-696396423));
			// A key one byte shorter than the 32-byte key used above is refused with
			// ArgumentException.
			Assert.Throws<ArgumentException>(() => hasher.ProcessBlock(new byte[31], 0x36, tables, new Sha256State()));
			// A state never passed through ProcessBlock is refused.
			Assert.Throws<ArgumentException>(() => hasher.ComputeHash(new Sha256State(), new byte[4], 4));
		}
	}
}
