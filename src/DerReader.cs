/// <summary>
/// Reads DER-encoded data from a byte array or an exported certificate, using one cursor, position,
/// that each read moves forward. Each public reader checks an outer SEQUENCE header and requires
/// its length to reach exactly the end of the data before reading fields in order.
/// ReadCertificateParts resets the cursor; the other public readers assume it is still at 0, so an
/// instance serves one such read. A wrong tag, an overrun or a bad length throws
/// DerFormatException.
/// </summary>
internal sealed class DerReader
{
    public DerReader(System.Security.Cryptography.X509Certificates.X509Certificate cert)
    {
        // Exporting as X509ContentType.Cert gives the certificate's DER bytes.
        data = cert.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Cert);
        position = 0;
    }
    public DerReader(byte[] bytes)
    {
        data = bytes;
        position = 0;
    }
    public void ReadCertificateParts(out byte[] tbs, out byte[] signature)
    {
        // The reset allows repeated calls on the same instance; the null check covers the
        // byte-array constructor given null.
        position = 0;
        if (data == null)
            throw new DerFormatException();
        ExpectTag(48);
        int length = ReadLength();
        // The outer length must end at the last byte, so trailing data or a truncated buffer is
        // rejected.
        if (position + length != data.Length)
            throw new DerFormatException();
        ReadTbsCertificate(out tbs);
        SkipAlgorithmIdentifier();
        ReadSignature(out signature);
        if (position != data.Length)
            throw new DerFormatException();
    }
    /// <summary>
    /// Returns the raw content bytes of two INTEGERs, keeping any leading zero sign byte.
    /// </summary>
    public void ReadIntegerPair(out byte[] x, out byte[] y)
    {
        ExpectTag(48);
        int len = ReadLength();
        if (position + len != data.Length)
            throw new DerFormatException();
        x = ReadInteger();
        y = ReadInteger();
    }
    public byte[] ReadDigest()
    {
        ExpectTag(48);
        int length = ReadLength();
        if (position + length != data.Length)
            throw new DerFormatException();
        SkipAlgorithmIdentifier();
        byte[] result = ReadOctetString();
        return result;
    }
    /// <summary>
    /// Scans the elements directly inside the outer SEQUENCE for tag 0x87, the context-specific
    /// primitive tag 7, and builds an IPAddress from the first such element. Four bytes give IPv4
    /// and 16 give IPv6, while other lengths make the IPAddress constructor throw. Returns null
    /// when no such element is found; other elements are skipped by their length.
    /// </summary>
    public System.Net.IPAddress ReadIpAddress()
    {
        ExpectTag(48);
        int length = ReadLength();
        if (position + length != data.Length)
            throw new DerFormatException();
        bool loop = true;
        byte[] address = null;
        while (loop && position < data.Length)
        {
            byte tag = data[position++];
            int len = ReadLength();
            // A 0x87 element whose length runs past the data is stepped over, not copied.
            if (tag == 0x87 && position + len <= data.Length)
            {
                loop = false;
                address = new byte[len];
                System.Array.Copy(data, position, address, 0, len);
            }
            position += len;
        }
        System.Net.IPAddress res = null;
        if (address != null)
            res = new System.Net.IPAddress(address);
        return res;
    }
    private void ExpectTag(byte type)
    {
        if (position >= data.Length)
            throw new DerFormatException();
        if (data[position] != type)
            throw new DerFormatException();
        position++;
    }
    /// <summary>
    /// In the short form, a first byte below 0x80 is the length itself. In the long form, its low
    /// seven bits count the big-endian length bytes that follow; for example, 82 01 0A means 2
    /// bytes and a length of 266. More than four length bytes throw.
    /// </summary>
    private int ReadLength()
    {
        if (position >= data.Length)
            throw new DerFormatException();
        int length = 0;
        byte first = data[position++];
        if ((first & 0x80) == 0)
            length = first;
        else
        {
            byte len = (byte)(first ^ 0x80);
            if (len > 4)
                throw new DerFormatException();
            if (position + len >= data.Length)
                throw new DerFormatException();
            for (byte t = 0; t < len; ++t)
            {
                length <<= 8;
                length += data[position++];
            }
        }
        return length;
    }
    private void ReadTbsCertificate(out byte[] tbs)
    {
        // start is taken before the tag, so tbs holds the whole element with its header, which is
        // the form VerifySignature hashes.
        int start = position;
        ExpectTag(48);
        int length = ReadLength();
        int end = position + length;
        if (end > data.Length)
            throw new DerFormatException();
        position = end;
        tbs = new byte[end - start];
        for (int i = 0; i < tbs.Length; i++)
            tbs[i] = data[start + i];
    }
    /// <summary>
    /// Consumes a SEQUENCE holding an OID and optional NULL parameters; anything else inside it
    /// makes the end check throw.
    /// </summary>
    private void SkipAlgorithmIdentifier()
    {
        ExpectTag(48);
        int length = ReadLength();
        int end = position + length;
        if (end > data.Length)
            throw new DerFormatException();
        ReadObjectIdentifier();
        SkipNullParameters();
        if (position != end)
            throw new DerFormatException();
    }
    private void ReadSignature(out byte[] signature)
    {
        signature = ReadBitString();
    }
    private void SkipNullParameters()
    {
        // The parameters are optional. Only bytes 05 00 are consumed, and a 05 followed by a
        // nonzero byte throws.
        if (position < data.Length && data[position] == 0x05)
        {
            position++;
            if (position >= data.Length)
                throw new DerFormatException();
            if (data[position] != 0)
                throw new DerFormatException();
            position++;
        }
    }
    /// <summary>
    /// The first content byte counts unused bits and must be 0, so the result has length minus one
    /// whole bytes; a length of 0 throws.
    /// </summary>
    private byte[] ReadBitString()
    {
        ExpectTag(3);
        int length = ReadLength();
        if (length < 1)
            throw new DerFormatException();
        if (position + length > data.Length)
            throw new DerFormatException();
        if (data[position++] != 0x00)
            throw new DerFormatException();
        byte[] result = new byte[length - 1];
        for (int i = 0; i < result.Length; ++i)
            result[i] = data[position++];
        return result;
    }
    private byte[] ReadOctetString()
    {
        ExpectTag(4);
        int length = ReadLength();
        // ReadLength can return a negative value when four length bytes have the top bit set.
        if (length < 0)
            throw new DerFormatException();
        if (position + length > data.Length)
            throw new DerFormatException();
        byte[] result = new byte[length];
        for (int i = 0; i < result.Length; ++i)
            result[i] = data[position++];
        return result;
    }
    /// <summary>
    /// Consumes the OID content byte by byte; each byte's high bit marks that another base-128
    /// group of the same arc follows.
    /// </summary>
    private void ReadObjectIdentifier()
    {
        ExpectTag(6);
        int length = ReadLength();
        if (position + length > data.Length)
            throw new DerFormatException();
        int[] oid = new int[length];
        int k = 0;
        for (int i = 0; i < oid.Length; ++i)
        {
            byte t = data[position++];
            bool last = ((t & 0x80) == 0);
            byte value = (byte)(t & 0x7f);
            oid[i] = 0;
            oid[k] <<= 7;
            oid[k] += value;
            if (last)
                ++k;
        }
    }
    private byte[] ReadInteger()
    {
        ExpectTag(2);
        int length = ReadLength();
        if (length < 1)
            throw new DerFormatException();
        if (position + length > data.Length)
            throw new DerFormatException();
        byte[] result = new byte[length];
        for (int i = 0; i < length; ++i)
            result[i] = data[position++];
        return result;
    }
    /// <summary>
    /// position is the index of the next unread byte; each reader moves it past what it consumed.
    /// </summary>
    private byte[] data;
    private int position;
}
