internal class Sha256Padder
{
    public uint GetPaddedLength(uint length)
    {
        // Bits needed = message bits + one marker bit + 64 length bits, rounded up to 512-bit
        // blocks. 55 bytes give 505 bits, so 64 bytes. 56 bytes give 513 bits, so 128 bytes.
        double blocks = (length * 8 + 1 + 64) / 512.0;
        return (uint)(System.Math.Ceiling(blocks) * 64);
    }
    /// <summary>
    /// The padded size comes from length, not from the whole array. count adds that many earlier
    /// 64-byte blocks to the encoded bit length.
    /// </summary>
    public byte[] PadMessage(byte[] message, uint length, uint count)
    {
        if (message.GetLength(0) < length)
            throw new System.ArgumentException();
        uint paddedLength = GetPaddedLength(length);
        byte[] padded = new byte[paddedLength];
        uint bitLength = length * 8;
        uint zeroBits = paddedLength * 8 - 64 - 1 - bitLength;
        uint offset = 0;
        System.Array.Copy(message, 0, padded, offset, length);
        offset += length;
        padded[offset] = 0x80;
        offset += 1;
        uint zeroBytes = zeroBits / 8;
        if (zeroBytes > 0)
        {
            uint index;
            for (index = offset; index < offset + zeroBytes; index++)
                padded[index] = 0;
        }
        offset += zeroBytes;
        // count=1 and length=10 give 512 + 80 = 592 bits, written below as eight big-endian bytes.
        ulong totalBits = bitLength + (count * 512ul);
        for (uint i = 0; i < 8; i++)
            padded[offset++] = (byte)((totalBits >> 56 - (int)i * 8) &
            0xfful);
        return padded;
    }
}
