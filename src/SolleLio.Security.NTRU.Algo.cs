using System;
using System.Security.Cryptography;
using System.Text;

sealed class TransformWriteStream : System.IO.Stream
{
    bool _disposed;
    AesCbcStreamHelper _asr;
    public TransformWriteStream(System.IO.Stream baseStream, bool encrypting, bool keepOpen, byte[] key, byte[] associatedData)
    {
        _disposed = false;
        _asr = new AesCbcStreamHelper(baseStream, encrypting, keepOpen, key, associatedData);
    }
    public override bool CanRead { get { return false; } }
    public override bool CanSeek { get { return false; } }
    public override bool CanTimeout { get { return false; } }
    public override bool CanWrite { get { return true; } }
    public override long Length { get { return _asr.Length; } }
    public override long Position { get { return _asr.Position; } set { _asr.Position = value; } }
    public override int ReadTimeout { get { return _asr.ReadTimeout; } set { _asr.ReadTimeout = value; } }
    public override int WriteTimeout { get { return _asr.WriteTimeout; } set { _asr.WriteTimeout = value; } }
    public override IAsyncResult BeginRead(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696395873));
    }
    public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
    {
        throw new System.IO.IOException(StringDecoder.Decode(-696395785));
    }
    /// <summary>
    /// Closing the helper only once is ensured by _disposed. It runs after base.Dispose, and only
    /// on the disposing path.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (!_disposed)
            {
                base.Dispose(disposing);
                _asr.Close();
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
        _asr.Flush();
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
        // Writes after dispose are dropped silently rather than throwing.
        if (_disposed)
        {
            return;
        }
        // This check comes before the null check, so a null buffer with count 0 is accepted.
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
        if (offset + count > buffer.Length)
        {
            throw new ArgumentOutOfRangeException(StringDecoder.Decode(-696395968));
        }

        _asr.Write(buffer, offset, count);
    }
    /// <summary>
    /// Wraps the byte in a one-element array so it goes through the same checks as Write.
    /// </summary>
    public override void WriteByte(byte value)
    {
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

    /// <summary>
    /// XORs at most the last 16 characters, walking backwards from the end; anything before them is
    /// returned unchanged. A null input gives null, and an empty one comes back empty.
    /// </summary>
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
        for (int i = 0; i < byteChunk; i++)
        {
            char d = (char)input[index];
            --length;
            result[length] = (char)((((result[length])) ^ (d)));

            // The key index steps by 16, 15, 14 and so on (0, 16, 31, 45, …). For 16 characters
            // the last index is 135, so the 136-byte keys are just large enough.
            index += s;
            s--;
        }
        return result.ToString();
    }
}

struct BlockTransformer
{
    BigNumber _key;
    BigNumber _moduleValue;

    public BlockTransformer(BigNumber key, BigNumber moduleValue)
    {
        _key = key.Duplicate();
        _moduleValue = moduleValue.Duplicate();
    }

    /// <summary>
    /// The random buffer holds 8 bytes per digit of _key and is brought into range with Reduce. A
    /// key with no digits gives zero instead of throwing.
    /// </summary>
    public BigNumber GenerateRandom()
    {
        BigNumber result = new BigNumber(0U);
        int radix = _key.DigitCount();
        if (radix > 0)
        {
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            byte[] bytes = new byte[8 * radix];
            rng.GetBytes(bytes);
            rng.Dispose();
            BigNumber random = new BigNumber(bytes, true);
            result = Reduce(random);
        }
        return result;
    }

    /// <summary>
    /// Square-and-multiply from the lowest exponent bit upward. A zero exponent returns 1 without
    /// any reduction.
    /// </summary>
    public BigNumber ModularExponent(BigNumber number, BigNumber exponent)
    {
        BigNumber result = new BigNumber(1U);
        var num = number.Duplicate();
        int num2 = 0;
        bool flag = exponent.BitLength() > 0;
        while (flag)
        {
            if (exponent.GetBit(num2))
            {
                result = MultiplyMod(result, num);
            }
            num2++;
            flag = (num2 < exponent.BitLength());
            // The squaring is skipped after the top bit because it would never be used.
            if (flag)
            {
                SquareInPlace(ref num);
            }
        }
        return result;
    }

    /// <summary>
    /// Reduces value modulo _key using the precomputed _moduleValue. It requires value to have at
    /// most twice as many digits as _key, and throws when _key has no digits.
    /// </summary>
    public BigNumber Reduce(BigNumber value)
    {
        int valueLen = _key.DigitCount();
        if (valueLen <= 0)
        {
            throw new SolleLio.Security.ModuloArithmeticException();
        }
        if (value.DigitCount() > 2 * valueLen)
        {
            throw new SolleLio.Security.ModuloArithmeticException();
        }
        BigNumber lval = value.Duplicate();
        lval.RemoveLowDigits(valueLen - 1);
        BigNumber lvalMulRval = lval * _moduleValue;
        lvalMulRval.RemoveLowDigits(valueLen + 1);
        BigNumber low = value.Duplicate();
        low.Truncate(valueLen + 1);
        BigNumber product = lvalMulRval * _key;
        product.Truncate(valueLen + 1);

        BigNumber result;
        // If low is below product, the difference wrapped around b^(k+1): the result is then
        // b^(k+1) - (product - low).
        var flag = low.SubtractIfGreaterOrEqual(product);
        if (flag)
        {
            result = low.Duplicate();
        }
        else
        {
            product.SubtractIfGreaterOrEqual(low);
            uint[] wrap = new uint[valueLen + 2];
            wrap[valueLen + 1] = 1;
            result = new BigNumber(wrap);
            result.SubtractIfGreaterOrEqual(product);
        }
        bool flag2 = true;
        // Repeated subtraction brings the result below _key.
        while (flag2)
        {
            flag2 = result.SubtractIfGreaterOrEqual(_key);
        }
        return result;
    }

    /// <summary>
    /// Despite the name, this returns the absolute difference: the smaller argument is subtracted
    /// from the larger.
    /// </summary>
    public BigNumber SelectSmaller(BigNumber first, BigNumber second)
    {
        BigNumber result = first.Duplicate();
        bool left = result.SubtractIfGreaterOrEqual(second);
        if (!left)
        {
            result = second.Duplicate();
            result.SubtractIfGreaterOrEqual(first);
        }
        return result;
    }

    public BigNumber MultiplyMod(BigNumber l, BigNumber r)
    {
        BigNumber lval = l * r;
        BigNumber lvalMulRval = this.Reduce(lval);
        return lvalMulRval;
    }

    public void SquareInPlace(ref BigNumber num)
    {
        BigNumber nval = MultiplyMod(num, num);
        num = nval;
    }
}
