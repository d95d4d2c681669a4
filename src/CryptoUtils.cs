using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Linq;

/// <summary>
/// Holds fixed big-number parameters for a key agreement and wraps HMAC, byte comparison and XML
/// serialization helpers.
/// </summary>
internal sealed class CryptoUtils
{
    private static readonly byte[] PrimaryModulus;

    private static readonly byte[] SecondaryModulus;

    private static readonly byte[] PrimaryBase;

    private static readonly byte[] PrimaryParameter;

    private static readonly byte[] SecondaryParameter;

    /// <summary>
    /// The arrays are filled in here once; UnwrapBlock and ComputeDigest size their output by
    /// PrimaryModulus.Length, so that length fixes the wire size of every agreement value.
    /// </summary>
    static CryptoUtils()
    {
        byte[] primaryModulus = new byte[256]; // placeholder
        byte[] secondaryModulus = new byte[33]; // placeholder
        byte[] primaryBase = new byte[256]; // placeholder
        CryptoUtils.PrimaryModulus = primaryModulus;
        CryptoUtils.SecondaryModulus = secondaryModulus;
        CryptoUtils.PrimaryBase = primaryBase;
        CryptoUtils.PrimaryParameter = new byte[257]; // placeholder
        CryptoUtils.SecondaryParameter = new byte[33]; // placeholder
    }

    /// <summary>
    /// Appends the indented XML bytes of the document to target; the writer is disposed before
    /// ToArray so all buffered output reaches the stream.
    /// </summary>
    public static void WriteXmlToBytes(ArrayList target, XDocument document)
    {
        MemoryStream stream = new MemoryStream();
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        using (XmlWriter writer = XmlWriter.Create(stream, settings))
        {
            document.WriteTo(writer);
        }
        byte[] bytes = stream.ToArray();
        stream.Flush();
        stream.Close();
        target.AddRange(bytes);
    }

    /// <summary>
    /// Generates a fresh secret into value from the secondary parameters, then returns the primary
    /// base transformed by it, padded to the primary modulus length.
    /// </summary>
    public static byte[] UnwrapBlock(ref BigNumber value)
    {
        byte[] result = null;
        // The ref argument is overwritten, so the caller keeps the secret for the later
        // ComputeDigest call.
        BigNumber secondaryModulus = new BigNumber(CryptoUtils.SecondaryModulus, true);
        BigNumber secondaryParameter = new BigNumber(CryptoUtils.SecondaryParameter, true);
        BlockTransformer secondaryTransformer = new BlockTransformer(secondaryModulus, secondaryParameter);
        value = secondaryTransformer.GenerateRandom();
        BigNumber primaryModulus = new BigNumber(CryptoUtils.PrimaryModulus, true);
        BigNumber primaryParameter = new BigNumber(CryptoUtils.PrimaryParameter, true);
        BlockTransformer primaryTransformer = new BlockTransformer(primaryModulus, primaryParameter);
        BigNumber primaryBase = new BigNumber(CryptoUtils.PrimaryBase, true);
        result = primaryTransformer.ModularExponent(primaryBase, value).ToBytesBigEndian(CryptoUtils.PrimaryModulus.Length);
        return result;
    }

    /// <summary>
    /// Transforms the peer's data with the local secret and hashes the result; the fixed-length
    /// padding makes both sides hash identical bytes for the same number.
    /// </summary>
    public static byte[] ComputeDigest(byte[] data, BigNumber value)
    {
        BigNumber primaryModulus = new BigNumber(CryptoUtils.PrimaryModulus, true);
        BigNumber primaryParameter = new BigNumber(CryptoUtils.PrimaryParameter, true);
        BlockTransformer transformer = new BlockTransformer(primaryModulus, primaryParameter);
        // The false flag reads data differently from the true flag used for the stored constants;
        // keep the flag matched to how the peer's bytes were produced.
        BigNumber input = new BigNumber(data, false);
        SHA256 sha = new SHA256Managed();
        BigNumber transformed = transformer.ModularExponent(input, value);
        byte[] result = sha.ComputeHash(transformed.ToBytesBigEndian(CryptoUtils.PrimaryModulus.Length));
        return result;
    }

    /// <summary>
    /// The ArrayList must hold only boxed bytes, otherwise ToArray(typeof(byte)) throws.
    /// </summary>
    public static byte[] ComputeHmac(byte[] key, ArrayList data)
    {
        HMACSHA256 hmac = new HMACSHA256(key);
        byte[] bytes = (byte[])data.ToArray(typeof(byte));
        byte[] hash = hmac.ComputeHash(bytes);
        return hash;
    }

    /// <summary>
    /// Both arrays must be non-null; the loop returns at the first differing byte, so run time
    /// depends on where the arrays differ.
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
