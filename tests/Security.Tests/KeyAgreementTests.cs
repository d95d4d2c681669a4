/*
 * Tests the key agreement in CryptoUtils and the modular arithmetic of BlockTransformer and
 * BigNumber beneath it, checking results against System.Numerics.BigInteger. Each side creates a
 * value to send and keeps a private BigNumber. Combining the other side's value with one's own
 * private number must give both sides the same 32-byte digest. The helpers convert between the two
 * number types through little-endian bytes, and they build a transformer from a modulus and a
 * precomputed quotient.
 */
using System;
using System.Numerics;
using SolleLio.Security;
using Xunit;

namespace Security.Tests
{
	public class KeyAgreementTests
	{
		[Fact]
		public void BothSidesGetTheSameDigestAndAThirdPartyAnother()
		{
			BigNumber first = new BigNumber(), second = new BigNumber(), third = new BigNumber();
			byte[] firstValue = CryptoUtils.CreateAgreementValue(ref first);
			byte[] secondValue = CryptoUtils.CreateAgreementValue(ref second);
			CryptoUtils.CreateAgreementValue(ref third);
			// Each side combines the value the other side sent with its own private number.
			byte[] digest = CryptoUtils.ComputeDigest(secondValue, first);
			Assert.Equal(32, digest.Length);
			Assert.Equal(digest, CryptoUtils.ComputeDigest(firstValue, second));
			// The third party's private number with the first side's value gives a different
			// digest.
			Assert.NotEqual(digest, CryptoUtils.ComputeDigest(firstValue, third));
		}

		[Fact]
		public void ModularExponentAndReduceAgreeWithBigInteger()
		{
			Random random = new Random(2);
			foreach (int size in new[] { 32, 256 })
			{
				// Setting the top bit makes the modulus use all 8*size bits, so it has exactly
				// size/4 digits of 32 bits.
				BigInteger modulus = RandomNumber(random, size) | BigInteger.One << (8 * size - 1);
				BlockTransformer transformer = Transformer(modulus);
				// The base is reduced below the modulus; the value for Reduce is twice as wide, as
				// wide as a product of two reduced numbers.
				BigInteger number = RandomNumber(random, size) % modulus;
				BigInteger exponent = RandomNumber(random, size);
				BigInteger value = RandomNumber(random, 2 * size);
				Assert.Equal(BigInteger.ModPow(number, exponent, modulus), ToBigInteger(transformer.ModularExponent(ToBigNumber(number), ToBigNumber(exponent))));
				Assert.Equal(value % modulus, ToBigInteger(transformer.Reduce(ToBigNumber(value))));
				// A value whose low digits fall below those of the estimated multiple of the
				// modulus: the difference wraps around b^(k+1).
				BigInteger wrapped = BigInteger.One << (32 * (size / 4 + 1));
				// The largest multiple of the modulus not above 2^(32(k+1)), plus modulus minus
				// one, has the remainder modulus minus one.
				wrapped = wrapped / modulus * modulus + modulus - 1;
				Assert.Equal(modulus - 1, ToBigInteger(transformer.Reduce(ToBigNumber(wrapped))));
			}
			// A big-endian array whose length is not a multiple of four.
			byte[] bigEndian = { 1, 2, 3, 4, 5 };
			// BigNumber with false reads the bytes big-endian, matching BigInteger read big-endian
			// and unsigned.
			Assert.Equal(new BigInteger(bigEndian, true, true), ToBigInteger(new BigNumber(bigEndian, false)));
		}

		[Fact]
		public void ArithmeticRefusesWhatIsOutOfRange()
		{
			BigInteger modulus = (BigInteger.One << 64) - 59;
			// A transformer whose modulus is zero makes Reduce throw.
			Assert.Throws<ModuloArithmeticException>(() => new BlockTransformer(new BigNumber(new byte[4]), new BigNumber(new byte[4])).Reduce(ToBigNumber(modulus)));
			// 2^128 has 129 bits, so five digits, which is more than twice the two digits of a
			// 64-bit modulus, and Reduce refuses it.
			Assert.Throws<ModuloArithmeticException>(() => Transformer(modulus).Reduce(ToBigNumber(BigInteger.One << 128)));
			// A negative byte length is refused.
			Assert.Throws<PositiveBigIntegerException>(() => ToBigNumber(modulus).ToBytesLittleEndian(-1));
			// A key with no digits gives zero.
			Assert.True(new BlockTransformer(new BigNumber(0u), new BigNumber(0u)).GenerateRandom().IsZero());
		}

		private static BlockTransformer Transformer(BigInteger modulus)
		{
			int digits = (int)((modulus.GetBitLength() + 31) / 32);
			// With b = 2^32 and k digits, the second argument is floor(b^(2k) / modulus); for a
			// 64-bit modulus k is 2, so it is 2^128 divided by the modulus.
			return new BlockTransformer(ToBigNumber(modulus), ToBigNumber((BigInteger.One << (64 * digits)) / modulus));
		}

		private static BigInteger RandomNumber(Random random, int size)
		{
			byte[] bytes = new byte[size];
			random.NextBytes(bytes);
			return new BigInteger(bytes, true);
		}

		private static BigNumber ToBigNumber(BigInteger value)
		{
			return new BigNumber(value.ToByteArray(true), true);
		}

		private static BigInteger ToBigInteger(BigNumber value)
		{
			// Four bytes per digit give the whole value without cutting any digit.
			return new BigInteger(value.ToBytesLittleEndian(4 * value.DigitCount()), true);
		}
	}
}
