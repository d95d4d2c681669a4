/// <summary>
/// Checks an X.509 certificate's RSA signature against a built-in public key, and reads an expiry
/// date from an embedded certificate. VerifySignature uses DerReader to split the certificate into
/// its signed body and its signature. It raises the signature to the exponent modulo the key
/// through BigNumber and BlockTransformer, strips the block padding with RemovePadding, parses the
/// digest structure and compares it with a SHA-256 of the body. GetExpiryDate separately unfolds
/// encodedCertificate with XorFold and hands the bytes to the platform certificate class. The
/// static constructor fills all four arrays once, and the rest of the class only reads them.
/// </summary>
internal static class CertificateVerifier
{
    /// <summary>
    /// Kept in the folded form that GetExpiryDate expects; it always goes through XorFold and is
    /// never parsed as stored.
    /// </summary>
    private static byte[] encodedCertificate;
    /// <summary>
    /// Key modulus n. Its byte length also sets the width of the decoded signature block in
    /// VerifySignature.
    /// </summary>
    private static byte[] modulus;
    private static byte[] exponent;
    /// <summary>
    /// Passed to BlockTransformer together with the modulus; VerifySignature makes no other use of
    /// it.
    /// </summary>
    private static byte[] reductionConstant;

    /// <summary>
    /// Runs once before the class is first used, so every call sees the same arrays, and no other
    /// member writes these fields.
    /// </summary>
    static CertificateVerifier()
    {
        encodedCertificate = new byte[]
        {
            45, 17, 1, 251, 24, 13, 33,
            245, 58, 213, 181, 71, 194, 251, 158, 11, 0, 60, 44, 214, 53, 79, 100, 178, 115, 155, 149, 4, 135,
            169, 202, 66, 70, 117, 111, 151, 97, 10, 73, 159, 94, 182, 184, 9, 141, 228, 131, 11, 3, 52, 59,
            212, 34, 75, 60, 242, 57, 247, 207, 64, 207, 165, 228, 66, 73, 117, 116, 141, 19, 9, 4, 181, 111,
            191, 174, 47, 153, 232, 165, 114, 14, 54, 39, 252, 84, 90, 77, 215, 92, 251, 255, 106, 219, 171,
            210, 39, 79, 123, 110, 187, 102, 23, 30, 154, 43, 178, 174, 51, 159, 166, 216, 113, 30, 42, 42,
            254, 30, 103, 81, 192, 115, 248, 216, 122, 218, 232, 180, 18, 112, 120, 90, 164, 115, 11, 59, 153,
            43, 170, 180, 51, 159, 174, 133, 118, 55, 16, 44, 199, 30, 103, 11, 252, 127, 239, 229, 126, 222,
            154, 194, 55, 6, 69, 105, 132, 92, 42, 67, 174, 77, 185, 156, 28, 137, 220, 183, 58, 12, 32, 61,
            193, 16, 103, 2, 197, 10, 248, 173, 73, 204, 158, 223, 119, 79, 114, 120, 148, 104, 34, 86, 132,
            90, 186, 202, 7, 154, 220, 158, 20, 27, 49, 61, 224, 0, 65, 59, 252, 32, 227, 167, 65, 241, 145,
            205, 89, 108, 120, 108, 185, 74, 10, 84, 166, 105, 139, 209, 34, 191, 208, 156, 50, 46, 117, 102,
            255, 34, 88, 100, 252, 62, 197, 190, 65, 140, 134, 235, 81, 105, 76, 31, 155, 103, 26, 17, 166,
            102, 143, 200, 13, 225, 200, 157, 51, 61, 9, 78, 214, 38, 46, 86, 231, 87, 218, 141, 78, 137,
            133, 213, 103, 80, 95, 55, 180, 95, 108, 20, 181, 45, 159, 224, 3, 202, 212, 146, 38, 97, 10, 114,
            185, 85, 47, 108, 248, 73, 203, 141, 85, 179, 182, 235, 100, 36, 80, 42, 227, 57, 77, 43, 193, 62,
            169, 218, 3, 198, 210, 168, 38, 76, 50, 71, 178, 94, 24, 25, 151, 71, 205, 183, 111, 172, 136,
            240, 107, 59, 122, 47, 209, 16, 85, 77, 214, 63, 128, 243, 38, 152, 197, 164, 34, 76, 55, 123,
            152, 35, 88, 71, 129, 87, 227, 189, 107, 242, 128, 211, 111, 38, 118, 2, 213, 119, 17, 48, 204, 3,
            170, 142, 60, 152, 195, 145, 27, 76, 51, 104, 152, 52, 84, 119, 141, 50, 255, 203, 125, 224, 142,
            240, 79, 33, 101, 17, 250, 77, 22, 51, 215, 106, 181, 251, 28, 183, 212, 128, 22, 19, 35, 33, 160,
            30, 84, 113, 218, 96, 209, 163, 78, 216, 182, 179, 92, 99, 71, 105, 203, 102, 17, 53, 155, 47,
            147, 196, 0, 142, 244, 242, 59, 55, 5, 89, 175, 10, 114, 88, 170, 71, 241, 170, 107, 246, 183,
            136, 122, 125, 71, 62, 225, 92, 48, 25, 243, 19, 176, 193, 57, 176, 250, 218, 63, 10, 3, 73, 184,
            24, 102, 72, 162, 91, 189, 203, 124, 199, 146, 150, 102, 82, 73, 58, 219, 42, 44, 32, 248, 31,
            248, 161, 49, 132, 215, 209, 37, 1, 56, 125, 136, 99, 78, 19, 188, 78, 189, 235, 112, 214, 142,
            132, 65, 70, 110, 23, 233, 43, 0, 34, 223, 6, 255, 157, 19, 184, 220, 197, 35, 43, 56, 110, 139,
            82, 53, 72, 189, 52, 207, 229, 30, 178, 153, 129, 98, 100, 122, 9, 197, 4, 119, 9, 210, 96, 141,
            213, 43, 222, 250, 236, 90, 3, 43, 92, 166, 124, 61, 99, 147, 11, 207, 178, 101, 136, 184, 173, 41,
            87, 99, 9, 147, 16, 94, 14, 171, 108, 157, 245, 51, 186, 226, 250, 81, 33, 0, 78, 162, 124, 60,
            96, 250, 11, 196, 162, 6, 209, 239, 240, 24, 103, 78, 34, 193, 18, 102, 16, 163, 57, 146, 216, 75,
            152, 166, 178, 81, 13, 15, 108, 131, 117, 13, 97, 203, 82, 251, 159, 114, 239, 150, 240, 16, 92,
            74, 42, 194, 52, 66, 34, 138, 3, 195, 222, 63, 166, 223, 178, 83, 59, 1, 105, 131, 101, 7, 99,
            184, 74, 147, 189, 113, 144, 139, 200, 94, 49, 66, 63, 187, 14, 104, 81, 222, 59, 250, 233, 32,
            248, 199, 158, 46, 2, 58, 111, 226, 100, 36, 30, 154, 89, 213, 164, 112, 192, 183, 216, 5, 64, 77,
            95, 146, 54, 114, 43, 235, 19, 187, 220, 59, 147, 239, 239, 99, 9, 117, 24, 166, 115, 52, 28, 196,
            121, 232, 153, 74, 193, 184, 134, 49, 104, 120, 18, 227, 34, 86, 109, 167, 82, 137, 253, 120, 179,
            234, 212, 114, 45, 1, 80, 149, 102, 33, 53, 246, 103, 191, 177, 73, 251, 187, 151, 16, 87, 120,
            30, 163, 43, 85, 114, 194, 2, 142, 229, 17, 181, 195, 254, 83, 32, 45, 80, 194, 77, 49, 32, 173,
            64, 195, 172, 114, 230, 162, 213, 10, 89, 29, 9, 207, 71, 5, 118, 203, 6, 181, 153, 66, 223, 213,
            190, 57, 17, 47, 124, 137, 23, 87, 24, 190, 49, 250, 244, 12, 240, 225, 136, 109, 101, 101, 76,
            225, 32, 37, 73, 211, 65, 178, 144, 107, 192, 187, 197, 23, 15, 29, 3, 177, 88, 80, 123, 130, 56,
            228, 198, 47, 172, 238, 146, 70, 64, 120, 98, 130, 40, 93, 113, 229, 10, 174, 176, 121, 202, 173,
            227, 31, 114, 43, 10, 176, 79, 45, 64, 156, 63, 249, 193, 27, 191, 223, 150, 76, 40, 31, 50, 130,
            1, 125, 113, 250, 71, 182, 146, 67, 249, 144, 217, 47, 27, 46, 70, 232, 42, 22, 2, 207, 23, 248,
            218, 44, 179, 232, 140, 122, 40, 5, 33, 130, 76, 80, 64, 194, 29, 188, 149, 64, 227, 143, 250, 25,
            24, 70, 72, 239, 34, 2, 53, 163, 37, 229, 231, 15, 209, 235, 142, 112, 123, 39, 59, 133, 19, 55,
            87, 147, 86, 210, 131, 120, 233, 185, 183, 95, 51, 94, 108, 194, 43, 94, 53, 225, 28, 229, 207,
            15, 220, 252, 198, 104, 97, 40, 84, 178, 19, 111, 119, 209, 36, 232, 197, 120, 234, 187, 142, 37,
            38, 3, 50, 245, 37, 63, 15, 153, 83, 161, 129, 57, 187, 250, 204, 74, 94, 66, 69, 177, 79, 126,
            66, 219, 52, 239, 215, 113, 233, 183, 137, 8, 10, 3, 1, 240, 30, 54, 109, 150, 117, 223, 144, 50,
            186, 198, 206, 91, 67, 97, 50, 180, 79, 115, 47, 213, 2, 138, 209, 63, 176, 135, 250, 18, 1, 32,
            99, 247, 59, 69, 4, 159, 75, 226, 128, 78, 199, 237, 174, 100, 75, 98, 41, 156, 83, 55, 81, 236,
            5, 184, 197, 97, 180, 212, 239, 87, 33, 80, 122, 249, 62, 98, 20, 129, 97, 210, 164, 46, 254, 179,
            184, 39, 123, 52, 43, 138, 123, 42, 83, 235, 4, 135, 204, 22, 146, 190, 178, 21, 58, 70, 98, 211,
            16, 108, 36, 133, 67, 203, 187, 64, 231, 244, 241, 127, 95, 48, 38, 144, 34, 8, 73, 192, 7, 156,
            131, 25, 139, 176, 129, 61, 59, 71, 69, 163, 64, 63, 38, 172, 52, 168, 243, 124, 217, 251, 208,
            114, 88, 36, 14, 196, 8, 89, 78, 244, 76, 223, 180, 14, 237, 159, 145, 127, 82, 81, 64, 163, 99,
            30, 58, 176, 3, 175, 251, 66, 149, 203, 168, 21, 31, 9, 16, 155, 21, 95, 124, 245, 52, 194, 203,
            53, 231, 164, 202, 68, 120, 83, 115, 173, 92, 102, 25, 134, 126, 172, 131, 2, 180, 212, 155, 40,
            22, 23, 75, 225, 36, 9, 108, 225, 18, 230, 193, 45, 215, 161, 203, 82, 65, 26, 65, 135, 71, 100,
            42, 187, 67, 174, 162, 99, 174, 142, 249, 22, 121, 67, 113, 243, 118, 43, 125, 213, 1, 246, 230,
            47, 202, 195, 170, 67, 3, 104, 28, 190, 12, 125, 12, 225, 96, 160, 176, 28, 160, 183, 254, 45,
            117, 95, 40, 233, 126, 46, 107, 179, 6, 231, 195, 120, 146, 217, 201, 98, 63, 53, 73, 228, 116,
            121, 31, 219, 101, 128, 135, 72, 240, 139, 162, 19, 12, 7, 13, 142, 64, 73, 113, 177, 42, 204,
            197, 126, 135, 193, 207, 121, 102, 72, 52, 200, 26, 57, 3, 194, 101, 250, 151, 6, 179, 139, 128,
            42, 34, 29, 13, 157, 53, 86, 44, 245, 87, 168, 208, 78, 229, 218, 243, 115, 100, 79, 38, 199, 3,
            91, 38, 187, 120, 156, 232, 123, 145, 159, 134, 50, 53, 59, 100, 151, 76, 47, 86, 142, 23, 243,
            154, 75, 166, 215, 178, 96, 30, 106, 48, 154, 70, 2, 123, 163, 58, 222, 223, 5, 226, 247, 241, 37,
            76, 62, 121, 220, 15, 65, 58, 247, 127, 243, 242, 40, 207, 218, 252, 47
        };
        modulus = new byte[]
        {
            31, 241, 163, 27, 159, 111, 48, 135,
            161, 195, 60, 29, 212, 124, 202, 191, 209, 174, 18, 57, 188, 236, 201, 186, 137, 188, 97, 201,
            199, 223, 71, 60, 220, 237, 44, 189, 229, 245, 200, 106, 156, 216, 118, 182, 179, 98, 188, 230,
            70, 167, 41, 10, 52, 247, 130, 79, 233, 12, 65, 241, 141, 160, 127, 83, 84, 156, 160, 71, 243,
            228, 44, 233, 143, 109, 125, 115, 142, 83, 92, 146, 19, 127, 245, 211, 216, 60, 158, 73, 238, 234,
            110, 170, 149, 203, 117, 10, 218, 161, 100, 99, 170, 240, 85, 111, 98, 131, 233, 173, 121, 14,
            100, 81, 229, 80, 85, 50, 100, 187, 241, 227, 196, 227, 204, 100, 52, 216, 29, 169, 9, 173, 123,
            72, 39, 237, 164, 227, 127, 99, 58, 187, 123, 70, 79, 225, 218, 199, 77, 194, 61, 157, 191, 197,
            87, 225, 24, 45, 99, 190, 38, 113, 8, 19, 160, 81, 247, 105, 13, 5, 11, 98, 220, 92, 83, 237, 225,
            70, 203, 232, 141, 60, 111, 2, 116, 212, 139, 158, 67, 23, 60, 188, 129, 76, 8, 81, 180, 218, 157,
            230, 115, 234, 6, 17, 90, 36, 90, 145, 74, 72, 227, 191, 23, 4, 110, 240, 200, 183, 95, 146, 18,
            159, 137, 154, 87, 81, 74, 195, 129, 95, 164, 252, 195, 252, 219, 224, 44, 35, 246, 196, 119, 90,
            45, 33, 52, 137, 234, 103, 163, 36, 95, 9, 243, 164, 55, 220, 131, 216, 0
        };
        // The new array starts all zero, and setting the first and last bytes gives 1, 0, 1. That
        // reads as 65537 whichever end is taken as most significant, so the BigNumber flag cannot
        // change e.
        exponent = new byte[3];
        exponent[0] = 1;
        exponent[2] = 1;
        reductionConstant = new byte[]
        {
            215, 172, 38, 152, 147, 125, 192, 98, 200,
            41, 81, 118, 63, 58, 25, 227, 243, 254, 199, 4, 17, 19, 99, 204, 147,
            223, 185, 187, 65, 247, 65, 79, 168, 62, 1, 77, 146, 22, 198, 29, 149, 172, 33, 27, 31, 138,
            156, 214, 61, 187, 13, 166, 66, 28, 92, 209, 33, 48, 90, 35, 234, 129, 151, 194, 51, 185, 123,
            103, 153, 195, 97, 77, 115, 16, 194, 104, 83, 38, 51, 189, 236, 60, 172, 50, 90, 14, 132, 209,
            163, 184, 152, 154, 159, 212, 250, 77, 177, 2, 149, 86, 11, 139, 38, 212, 198, 173, 27, 105, 202,
            82, 185, 54, 84, 124, 53, 250, 29, 23, 116, 8, 228, 167, 177, 228, 17, 207, 165, 225, 223, 13,
            226, 103, 117, 93, 37, 179, 112, 69, 229, 142, 119, 156, 201, 67, 92, 48, 136, 87, 168, 169, 82,
            140, 178, 241, 160, 227, 94, 239, 209, 106, 138, 206, 173, 202, 174, 134, 140, 127, 115, 152,
            196, 197, 74, 55, 232, 254, 2, 153, 135, 121, 152, 90, 212, 177, 236, 157, 140, 78, 139, 189, 24,
            249, 220, 233, 162, 118, 8, 111, 143, 26, 127, 101, 194, 28, 19, 189, 6, 178, 71, 224, 231, 253,
            166, 148, 100, 203, 82, 123, 190, 137, 14, 114, 51, 40, 59, 199, 230, 117, 4, 39, 154, 70, 193,
            233, 196, 118, 98, 185, 221, 148, 93, 74, 118, 209, 30, 14, 187, 152, 154, 229, 222, 9, 131, 132,
            175, 46, 1
        };
    }
    /// <summary>
    /// Returns true only when the recovered digest equals SHA-256 of the certificate's signed body.
    /// Any exception from parsing, padding, arithmetic or hashing is caught and gives false, so
    /// callers never see a throw from here.
    /// </summary>
    public static bool VerifySignature(System.Security.Cryptography.X509Certificates.X509Certificate cert)
    {
        bool result;
        try
        {
            // Parses the DER export of the certificate, so the body hashed later is taken from the
            // encoded bytes themselves rather than re-encoded.
            DerReader cer = new DerReader(cert);
            byte[] der, signatureBytes;
            // der receives the whole TBS element including its tag and length; signatureBytes
            // receives the bit string content after the unused-bits byte.
            cer.ReadCertificateParts(out der, out signatureBytes);
            BigNumber n = new BigNumber(modulus, true);
            BigNumber e = new BigNumber(exponent, true);
            BigNumber reduction = new BigNumber(reductionConstant, true);
            // The signature comes straight from the certificate and is built with false, while the
            // three key arrays use true; keep each flag matched to the source of its bytes.
            BigNumber signature = new BigNumber(signatureBytes, false);
            BlockTransformer rsa = new BlockTransformer(n, reduction);
            // Computes signature^e mod n; for a valid signature this is the padded digest block.
            BigNumber sig = rsa.ModularExponent(signature, e);
            // Requests exactly the modulus byte length, so the block has the width that
            // RemovePadding scans from its leading zero bytes.
            byte[] sigData = sig.ToBytesBigEndian(n.ByteLength());
            byte[] hashData = RemovePadding(sigData);
            // What remains after the padding is a DER SEQUENCE of an algorithm identifier and an
            // octet string; ReadDigest returns the octet string.
            DerReader hash = new DerReader(hashData);
            byte[] hash256 = hash.ReadDigest();
            System.Security.Cryptography.SHA256 sha = new System.Security.Cryptography.SHA256Managed();
            // Hashes der, the TBS bytes with their own header, in the same form
            // ReadCertificateParts copied them.
            byte[] derHash = sha.ComputeHash(der);
            // Length and content must both match, so a digest of any size other than SHA-256's 32
            // bytes fails here.
            result = AreEqual(hash256, derHash);
        }
        catch (System.Exception)
        {
            // DerFormatException, ApplicationException from RemovePadding and any failure in the
            // arithmetic are all reported the same way.
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Throws if the unfolded bytes are not a certificate the platform can parse; unlike
    /// VerifySignature, it catches nothing.
    /// </summary>
    public static System.DateTime GetExpiryDate()
    {
        // The unfolded bytes are 16 shorter than the stored array.
        byte[] raw = XorFold(encodedCertificate);
        System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(raw);
        // NotAfter is the end of the validity period, which X509Certificate2 gives in local time.
        return certificate.NotAfter;
    }
    /// <summary>
    /// Expects zero bytes, then 01, then a run of FF, then 00, then the payload, and returns the
    /// payload. For example, 00 01 FF FF 00 AB CD gives AB CD. Each failed check throws
    /// ApplicationException, which VerifySignature turns into false.
    /// </summary>
    private static byte[] RemovePadding(byte[] data)
    {
        int pos;
        // Skips any number of leading zero bytes, including none; an all-zero block ends with pos
        // at Length and throws.
        for (pos = 0; pos < data.Length; ++pos)
            if (data[pos] != 0)
                break;
        if (pos >= data.Length)
            throw new System.ApplicationException();
        if (data[pos] != 1)
            throw new System.ApplicationException();
        ++pos;
        // The FF run may have any length, including zero.
        while (pos < data.Length && data[pos] == 255)
            ++pos;
        // Reached when the block ends inside the FF run, so there is no 00 separator.
        if (pos >= data.Length)
            throw new System.ApplicationException();
        if (data[pos++] != 0)
            throw new System.ApplicationException();
        // A 00 separator with nothing after it would give an empty payload, which is rejected.
        if (pos >= data.Length)
            throw new System.ApplicationException();
        byte[] res = new byte[data.Length - pos];
        for (int i = 0; i < res.Length; ++i)
            res[i] = data[pos++];
        return res;
    }
    /// <summary>
    /// Compares lengths first, then bytes in order, stopping at the first mismatch. Two empty
    /// arrays count as equal.
    /// </summary>
    public static bool AreEqual(byte[] first, byte[] second)
    {
        bool equal = first.Length == second.Length;
        // The update clause tests index i before advancing it, so each index from 0 to Length-1 is
        // checked while equal stays true; all the work is in the loop header.
        for (int i = 0; equal && i < first.Length; equal = first[i] == second[i], ++i) { }
        return equal;
    }
    /// <summary>
    /// Returns data.Length-16 bytes, where byte i is data[i] XOR data[i+16]. For example, a 20-byte
    /// input gives 4 bytes, the first being data[0]^data[16]. An input of 16 bytes or fewer gives
    /// an empty array.
    /// </summary>
    public static byte[] XorFold(byte[] data)
    {
        int length = data.Length - 16;
        if (length < 0)
            length = 0;
        byte[] result = new byte[length];
        int i = result.Length;
        // Walks from the end toward index 0; the order doesn't matter, because each output byte
        // reads only the input.
        while (i > 0)
        {
            --i;
            result[i] = (byte)(data[i + 16] ^ data[i]);
        }
        return result;
    }
}
