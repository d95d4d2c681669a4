/// <summary>
/// Maps characters to bytes, keeping codes 33 through 126 and turning every other character into
/// byte 32.
/// </summary>
internal static class AsciiHelper
{
    public static bool IsPrintable(char c)
    {
        uint code = c;
        return 33u <= code && code <= 126u;
    }
    public static byte ToPrintableByte(char c)
    {
        byte result = 32;
        if (IsPrintable(c))
            result = (byte)c;
        return result;
    }
}
