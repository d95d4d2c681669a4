/*
 * Builds fixed-size agreement values from constant big-number tables and turns a peer's value into
 * a SHA-256 digest. It also has helpers that serialize XML into a byte list, compute an HMAC over
 * such a list and compare byte arrays. CreateAgreementValue draws a secret through a transformer
 * built from the secondary tables and hands it back by ref. It returns the result of
 * ModularExponent over the primary base and that secret. The caller later passes a received value
 * and the same secret to ComputeDigest. WriteXmlToBytes fills the ArrayList that ComputeHmac
 * consumes, and the static tables are only read after the static constructor sets them.
 */
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Linq;

internal sealed class CryptoUtils
{
    /// <summary>
    /// Read by CreateAgreementValue and ComputeDigest, which each wrap it in a new BigNumber on
    /// every call instead of caching one.
    /// </summary>
    private static readonly byte[] PrimaryModulus;

    private static readonly byte[] SecondaryModulus;

    private static readonly byte[] PrimaryBase;

    private static readonly byte[] PrimaryParameter;

    private static readonly byte[] SecondaryParameter;

    /// <summary>
    /// The arrays are filled in here once; CreateAgreementValue and ComputeDigest size their output by
    /// PrimaryModulus.Length, so that length fixes the wire size of every agreement value.
    /// </summary>
    static CryptoUtils()
    {
        // The 2048-bit MODP group with 256-bit prime-order subgroup of RFC 5114, section 2.3, all
        // little-endian: the modulus p, its subgroup order q (top byte 0) and the generator g.
        CryptoUtils.PrimaryModulus = new byte[256]
        {
            151, 21, 26, 30, 233, 74, 9, 219, 202, 9, 239, 215, 250, 119, 56, 105, 95, 113, 17, 110,
            39, 210, 22, 97, 18, 175, 152, 193, 48, 67, 181, 164, 3, 65, 1, 215, 117, 99, 242, 117,
            195, 16, 231, 84, 10, 150, 163, 195, 33, 230, 11, 189, 10, 1, 212, 222, 86, 40, 150, 137,
            246, 87, 184, 192, 38, 96, 80, 113, 121, 63, 202, 179, 246, 134, 180, 230, 131, 203, 202, 28,
            37, 100, 5, 20, 229, 68, 225, 103, 217, 37, 24, 164, 181, 103, 161, 246, 142, 77, 82, 150,
            119, 52, 216, 58, 171, 164, 191, 81, 154, 109, 60, 241, 14, 138, 72, 53, 103, 82, 82, 45,
            144, 183, 166, 202, 225, 202, 58, 182, 118, 63, 178, 129, 197, 112, 219, 79, 92, 127, 48, 18,
            191, 160, 57, 188, 184, 155, 229, 177, 78, 245, 65, 185, 136, 144, 95, 212, 17, 252, 91, 108,
            123, 191, 117, 66, 239, 177, 224, 34, 192, 88, 71, 91, 114, 230, 249, 145, 237, 103, 207, 107,
            48, 157, 138, 90, 189, 122, 81, 151, 100, 12, 158, 32, 124, 154, 14, 131, 109, 41, 244, 59,
            170, 111, 9, 52, 17, 217, 195, 22, 48, 170, 178, 97, 69, 223, 247, 250, 212, 87, 25, 214,
            241, 248, 13, 224, 0, 59, 94, 67, 212, 238, 44, 93, 242, 208, 13, 102, 8, 246, 238, 140,
            153, 89, 25, 101, 156, 209, 187, 255, 60, 102, 182, 180, 29, 230, 168, 135
        };
        // Paired with SecondaryParameter only in CreateAgreementValue, where the two build the
        // transformer that produces the secret value; ComputeDigest never uses either.
        CryptoUtils.SecondaryModulus = new byte[33]
        {
            211, 251, 245, 100, 254, 176, 8, 163, 11, 117, 179, 30, 125, 164, 177, 153, 162, 157, 18, 64,
            118, 153, 71, 180, 151, 160, 9, 167, 66, 54, 248, 140, 0
        };
        // The base that CreateAgreementValue feeds into ModularExponent; ComputeDigest uses the
        // peer's bytes in its place.
        CryptoUtils.PrimaryBase = new byte[256]
        {
            89, 22, 196, 108, 15, 76, 75, 102, 130, 197, 152, 239, 207, 39, 35, 94, 81, 84, 121, 212,
            72, 209, 71, 214, 248, 14, 240, 144, 132, 7, 99, 47, 195, 70, 178, 29, 61, 82, 75, 24,
            182, 126, 198, 205, 40, 20, 137, 199, 82, 43, 249, 13, 55, 40, 208, 127, 55, 236, 224, 100,
            187, 59, 53, 179, 21, 9, 205, 87, 21, 110, 208, 236, 153, 97, 1, 223, 210, 187, 210, 183,
            185, 136, 37, 5, 30, 75, 72, 200, 20, 254, 211, 19, 115, 59, 42, 219, 10, 234, 130, 209,
            133, 185, 82, 208, 128, 156, 59, 232, 255, 27, 189, 164, 85, 46, 63, 251, 193, 103, 201, 223,
            225, 100, 113, 118, 242, 90, 4, 181, 147, 145, 47, 111, 143, 52, 20, 29, 131, 188, 142, 66,
            130, 121, 230, 100, 56, 237, 214, 130, 210, 118, 195, 138, 98, 168, 184, 170, 42, 230, 125, 119,
            75, 20, 236, 233, 229, 99, 244, 221, 242, 87, 122, 199, 49, 249, 150, 1, 101, 10, 0, 65,
            19, 227, 90, 165, 24, 187, 140, 194, 248, 40, 18, 144, 98, 111, 140, 126, 191, 115, 55, 188,
            177, 71, 107, 12, 27, 108, 58, 190, 85, 181, 11, 172, 74, 237, 79, 255, 63, 70, 190, 119,
            80, 193, 219, 16, 37, 161, 11, 26, 58, 121, 244, 7, 84, 32, 239, 33, 143, 177, 167, 76,
            72, 189, 237, 96, 102, 80, 119, 46, 11, 77, 19, 115, 155, 44, 179, 63
        };
        // The constants that BlockTransformer.Reduce expects: floor(2^4096 / p) and floor(2^512 / q).
        CryptoUtils.PrimaryParameter = new byte[257]
        {
            224, 89, 218, 128, 0, 220, 172, 221, 75, 236, 6, 218, 87, 206, 108, 224, 9, 64, 243, 178,
            73, 12, 167, 105, 153, 127, 152, 242, 213, 255, 10, 115, 203, 108, 171, 98, 240, 42, 126, 80,
            214, 226, 200, 151, 103, 19, 113, 67, 49, 118, 99, 53, 133, 244, 32, 84, 162, 129, 67, 166,
            241, 24, 5, 140, 214, 106, 229, 179, 167, 70, 17, 2, 136, 226, 63, 244, 235, 102, 220, 219,
            30, 231, 252, 13, 48, 48, 64, 206, 213, 249, 6, 253, 144, 138, 1, 221, 42, 19, 12, 123,
            35, 201, 45, 205, 223, 247, 207, 247, 103, 108, 153, 64, 149, 91, 21, 51, 97, 218, 238, 208,
            101, 73, 73, 117, 122, 104, 5, 34, 15, 207, 83, 178, 161, 49, 245, 137, 142, 99, 55, 133,
            191, 202, 178, 115, 248, 213, 164, 66, 115, 52, 2, 240, 191, 185, 117, 119, 83, 8, 26, 238,
            79, 48, 5, 228, 209, 208, 249, 166, 164, 137, 194, 95, 53, 70, 53, 84, 56, 187, 194, 48,
            198, 200, 22, 57, 248, 174, 186, 223, 12, 251, 58, 223, 93, 7, 161, 150, 123, 253, 175, 242,
            82, 117, 173, 236, 99, 195, 18, 192, 49, 118, 221, 69, 20, 63, 154, 240, 178, 211, 18, 24,
            136, 84, 224, 78, 135, 217, 135, 13, 37, 104, 251, 88, 90, 253, 104, 118, 33, 50, 7, 45,
            165, 84, 36, 137, 195, 203, 10, 98, 77, 74, 85, 206, 17, 71, 23, 227, 1
        };
        CryptoUtils.SecondaryParameter = new byte[33]
        {
            4, 33, 248, 227, 136, 221, 198, 239, 90, 99, 81, 55, 46, 183, 146, 96, 164, 175, 240, 60,
            177, 88, 196, 62, 9, 41, 212, 204, 146, 6, 229, 208, 1
        };
    }

    /// <summary>
    /// Appends to target rather than replacing it, so bytes already in the list stay in front. Each
    /// element added is a boxed byte, which is what ComputeHmac's ToArray(typeof(byte)) needs.
    /// </summary>
    public static void WriteXmlToBytes(ArrayList target, XDocument document)
    {
        MemoryStream stream = new MemoryStream();
        XmlWriterSettings settings = new XmlWriterSettings();
        // Indentation is part of the output, so changing these settings changes the bytes and any
        // HMAC that ComputeHmac computes over them. Both sides of a MAC comparison must serialize
        // the same way.
        settings.Indent = true;
        // The writer must be disposed before ToArray, because disposing flushes its buffered text
        // into the stream; reading earlier could return a truncated document.
        using (XmlWriter writer = XmlWriter.Create(stream, settings))
        {
            document.WriteTo(writer);
        }
        // ToArray copies everything written so far; the Flush and Close that follow do not change
        // the copied bytes.
        byte[] bytes = stream.ToArray();
        stream.Flush();
        stream.Close();
        target.AddRange(bytes);
    }

    /// <summary>
    /// Overwrites value before any primary-group work, so the caller's variable changes even if the
    /// exponentiation later throws. The caller must keep that value and pass it to ComputeDigest
    /// together with the peer's reply.
    /// </summary>
    public static byte[] CreateAgreementValue(ref BigNumber value)
    {
        BigNumber secondaryModulus = new BigNumber(CryptoUtils.SecondaryModulus, true);
        BigNumber secondaryParameter = new BigNumber(CryptoUtils.SecondaryParameter, true);
        BlockTransformer secondaryTransformer = new BlockTransformer(secondaryModulus, secondaryParameter);
        // The secret comes from the transformer over the 33-byte secondary tables, not the
        // 256-byte primary ones.
        value = secondaryTransformer.GenerateRandom();
        BigNumber primaryModulus = new BigNumber(CryptoUtils.PrimaryModulus, true);
        BigNumber primaryParameter = new BigNumber(CryptoUtils.PrimaryParameter, true);
        BlockTransformer primaryTransformer = new BlockTransformer(primaryModulus, primaryParameter);
        BigNumber primaryBase = new BigNumber(CryptoUtils.PrimaryBase, true);
        // Serializing to PrimaryModulus.Length (256) bytes keeps leading zero bytes, so every
        // agreement value has the same length.
        return primaryTransformer.ModularExponent(primaryBase, value).ToBytesBigEndian(CryptoUtils.PrimaryModulus.Length);
    }

    /// <summary>
    /// The result is always 32 bytes, the SHA-256 size, whatever the length of data.
    /// </summary>
    public static byte[] ComputeDigest(byte[] data, BigNumber value)
    {
        BigNumber primaryModulus = new BigNumber(CryptoUtils.PrimaryModulus, true);
        BigNumber primaryParameter = new BigNumber(CryptoUtils.PrimaryParameter, true);
        BlockTransformer transformer = new BlockTransformer(primaryModulus, primaryParameter);
        BigNumber input = new BigNumber(data, false);
        SHA256 sha = new SHA256Managed();
        BigNumber transformed = transformer.ModularExponent(input, value);
        // Hashing the fixed 256-byte form, not a minimal one, means a result with leading zero
        // bytes hashes identically wherever the same padding is used.
        return sha.ComputeHash(transformed.ToBytesBigEndian(CryptoUtils.PrimaryModulus.Length));
    }

    /// <summary>
    /// Converts the boxed-byte list to an array first; ToArray(typeof(byte)) throws if any element
    /// is not a byte. HMACSHA256 takes a key of any length, and even an empty list yields a 32-byte
    /// MAC.
    /// </summary>
    public static byte[] ComputeHmac(byte[] key, ArrayList data)
    {
        HMACSHA256 hmac = new HMACSHA256(key);
        byte[] bytes = (byte[])data.ToArray(typeof(byte));
        return hmac.ComputeHash(bytes);
    }

    /// <summary>
    /// Unequal lengths are rejected without reading contents, two empty arrays compare equal, and
    /// the loop returns at the first differing index. A null argument throws NullReferenceException
    /// at .Length.
    /// </summary>
    public static bool AreBytesEqual(byte[] first, byte[] second)
    {
        if (first.Length != second.Length)
        {
            return false;
        }
        for (int index = 0; index < first.Length; index++)
        {
            if (first[index] != second[index])
            {
                return false;
            }
        }
        return true;
    }
}
