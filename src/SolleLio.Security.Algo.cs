/*
 * Provides three independent helpers for a security layer. A write-only stream checks each write
 * and passes it and each flush to an AesCbcStreamHelper built from its constructor arguments. It
 * closes that helper on its first managed disposal, and every read, seek, length change and
 * asynchronous call throws an IOException. A static routine XORs the trailing characters of a
 * string with bytes picked from a 136-byte key. A struct holds a modulus and a reduction constant,
 * and builds random values, modular multiplication, squaring and exponentiation on a single Reduce
 * method, so most of its results pass through that method's digit-count checks.
 */
using System;
using System.Security.Cryptography;
using System.Text;

sealed class TransformWriteStream : System.IO.Stream
{
    bool _disposed;
    /// <summary>
    /// All stream work goes through this helper, which Dispose closes once.
    /// </summary>
    AesCbcStreamHelper _helper;
    public TransformWriteStream(System.IO.Stream baseStream, bool encrypt, bool authenticate, byte[] hashKey, byte[] aesKey)
    {
        _disposed = false;
        _helper = new AesCbcStreamHelper(baseStream, encrypt, authenticate, hashKey, aesKey);
    }
    public override bool CanRead { get { return false; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanTimeout { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { return _helper.Length; } }
    public override long Position { get { return _helper.Position; } set { _helper.Position = value; } }
    public override int ReadTimeout { get { return _helper.ReadTimeout; } set { _helper.ReadTimeout = value; } }
    public override int WriteTimeout { get { return _helper.WriteTimeout; } set { _helper.WriteTimeout = value; } }
    public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696395873));
    }
    public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696395785));
    }
    /// <summary>
    /// Only a managed disposal closes the helper, and the _disposed guard keeps repeated Dispose
    /// calls from closing it again; a finalizer-driven call reaches only the base class.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (!_disposed)
            {
                base.Dispose(disposing);
                _helper.Close();
                _disposed = true;
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }
    public override int EndRead(IAsyncResult asyncResult)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696395826));
    }
    public override void EndWrite(IAsyncResult asyncResult)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696397732));
    }
    public override void Flush()
    {
        _helper.Flush();
    }
    public override int Read(byte[] buffer, int offset, int count)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696397387));
    }
    public override int ReadByte()
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696397418));
    }
    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696397654));
    }
    public override void SetLength(long value)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696397689));
    }
    public override void Write(byte[] buffer, int offset, int count)
    {
        // Writes after disposal are dropped silently rather than throwing.
        if (_disposed)
        {
            return;
        }
        // Because this check comes first, a zero count returns before the buffer is checked, so a
        // null buffer with count 0 does not throw.
        if (count == 0)
        {
            return;
        }
        if (buffer == null)
        {
            throw new ArgumentException(StringDecoder.Decode(-696396032));
        }
        if (count < 0)
        {
            throw new ArgumentOutOfRangeException(StringDecoder.Decode(-696395921));
        }
        if (offset < 0)
        {
            throw new ArgumentOutOfRangeException(StringDecoder.Decode(-696395942));
        }
        // Example: a 10-byte buffer with offset 4 and count 7 would need index 10 and is rejected;
        // count 6 passes.
        if (offset + count > buffer.Length)
        {
            throw new ArgumentOutOfRangeException(StringDecoder.Decode(-696395968));
        }

        _helper.Write(buffer, offset, count);
    }
    public override void WriteByte(byte value)
    {
        // A single byte goes through the same validation and helper path as a one-byte array.
        const int count = 1;
        var buffer = new byte[count];
        buffer[count - 1] = value;
        Write(buffer, 0, count);
    }
}

static class StringCipher
{
    public static string DecodePrimary(string input)
    {
        // placeholder key bytes
        byte[] key = new byte[136];
        var result = Compute(key, input);
        return result;
    }

    public static string DecodeSecondary(string input)
    {
        // placeholder key bytes
        byte[] key = new byte[136];
        var result = Compute(key, input);
        return result;
    }

    static string Compute(byte[] input, string obfuscated)
    {
        if (obfuscated == null)
        {
            return null;
        }
        int byteChunk = 16;
        if (obfuscated.Length < byteChunk)
        {
            byteChunk = obfuscated.Length;
        }

        StringBuilder result = new StringBuilder(obfuscated);
        int s = 16;
        int index = 0;
        int length = obfuscated.Length;
        // Key offsets advance by 16, then 15, 14 and so on, giving 0, 16, 31, 45, 58 and so on;
        // the 16th character uses offset 135, the last byte of a 136-byte key. A 5-character
        // string uses offsets 0, 16, 31, 45 and 58 on its characters from last to first.
        for (int i = 0; i < byteChunk; i++)
        {
            char d = (char)input[index];
            --length;
            // Each key byte is widened to a char whose value is below 256, so only the low 8 bits
            // of a character can change.
            result[length] = (char)((((result[length])) ^ (d)));

            index += s;
            s--;
        }
        return result.ToString();
    }
}

struct BlockTransformer
{
    BigNumber _modulus;
    BigNumber _reductionConstant;

    public BlockTransformer(BigNumber modulus, BigNumber reductionConstant)
    {
        _modulus = modulus.Duplicate();
        _reductionConstant = reductionConstant.Duplicate();
    }

    /// <summary>
    /// The random buffer holds 8 bytes per digit of _modulus and is brought into range with Reduce.
    /// A modulus with no digits gives zero instead of throwing.
    /// </summary>
    public BigNumber GenerateRandom()
    {
        BigNumber result = new BigNumber(0U);
        int digitCount = _modulus.DigitCount();
        if (digitCount > 0)
        {
            // A new generator is created and disposed on each call.
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] bytes = new byte[8 * digitCount];
            rng.GetBytes(bytes);
            rng.Dispose();
            result = Reduce(new BigNumber(bytes, true));
        }
        return result;
    }

    /// <summary>
    /// Right-to-left square-and-multiply: power holds number squared once per bit. Example:
    /// exponent 5 (binary 101) multiplies in power at bit 0 (number) and bit 2 (number^4), giving
    /// number^5.
    /// </summary>
    public BigNumber ModularExponent(BigNumber number, BigNumber exponent)
    {
        BigNumber result = new BigNumber(1U);
        var power = number.Duplicate();
        int bit = 0;
        // An exponent with no bits returns 1 as-is, without passing through Reduce.
        bool moreBits = exponent.BitLength() > 0;
        while (moreBits)
        {
            if (exponent.GetBit(bit))
            {
                result = MultiplyMod(result, power);
            }
            bit++;
            // The square is skipped after the top bit, saving one MultiplyMod.
            moreBits = (bit < exponent.BitLength());
            if (moreBits)
            {
                SquareInPlace(ref power);
            }
        }
        return result;
    }

    /// <summary>
    /// Reduces value modulo _modulus using the precomputed _reductionConstant. It requires value to
    /// have at most twice as many digits as _modulus, and throws when _modulus has no digits.
    /// </summary>
    public BigNumber Reduce(BigNumber value)
    {
        int modulusLength = _modulus.DigitCount();
        if (modulusLength <= 0)
        {
            throw new SolleLio.Security.ModuloArithmeticException();
        }
        if (value.DigitCount() > 2 * modulusLength)
        {
            throw new SolleLio.Security.ModuloArithmeticException();
        }
        // With k as the modulus digit count, the quotient estimate drops the low k-1 digits of
        // value, multiplies by _reductionConstant, then drops the low k+1 digits of that product.
        BigNumber high = value.Duplicate();
        high.RemoveLowDigits(modulusLength - 1);
        BigNumber quotient = high * _reductionConstant;
        quotient.RemoveLowDigits(modulusLength + 1);
        // Both low and product keep only k+1 digits, so their difference is taken modulo
        // base^(k+1).
        BigNumber low = value.Duplicate();
        low.Truncate(modulusLength + 1);
        BigNumber product = quotient * _modulus;
        product.Truncate(modulusLength + 1);

        BigNumber result;
        // If low is below product, the difference wrapped around b^(k+1): the result is then
        // b^(k+1) - (product - low).
        var subtracted = low.SubtractIfGreaterOrEqual(product);
        if (subtracted)
        {
            result = low.Duplicate();
        }
        else
        {
            product.SubtractIfGreaterOrEqual(low);
            // wrap has a single 1 in digit k+1, and product - low is then subtracted from it.
            uint[] wrap = new uint[modulusLength + 2];
            wrap[modulusLength + 1] = 1;
            result = new BigNumber(wrap);
            result.SubtractIfGreaterOrEqual(product);
        }
        bool aboveModulus = true;
        // Repeated subtraction brings the result below _modulus.
        while (aboveModulus)
        {
            aboveModulus = result.SubtractIfGreaterOrEqual(_modulus);
        }
        return result;
    }

    /// <summary>
    /// Returns the absolute difference: the smaller argument is subtracted from the larger.
    /// </summary>
    public BigNumber AbsoluteDifference(BigNumber first, BigNumber second)
    {
        // No modular reduction is applied here, so the result is never larger than the larger
        // argument.
        BigNumber result = first.Duplicate();
        bool left = result.SubtractIfGreaterOrEqual(second);
        if (!left)
        {
            result = second.Duplicate();
            result.SubtractIfGreaterOrEqual(first);
        }
        return result;
    }

    /// <summary>
    /// Reduce throws unless the product has at most twice the modulus digit count, which holds when
    /// neither factor has more digits than _modulus.
    /// </summary>
    public BigNumber MultiplyMod(BigNumber l, BigNumber r)
    {
        return this.Reduce(l * r);
    }

    public void SquareInPlace(ref BigNumber value)
    {
        // The reduced square is assigned back through ref, which is how ModularExponent's power
        // variable advances.
        value = MultiplyMod(value, value);
    }
}
