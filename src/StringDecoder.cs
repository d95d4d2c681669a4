using System.Globalization;

/// <summary>
/// Stand-in for the decoder of the strings that the code hides, which is not part of this source.
/// It decodes nothing: every id comes back as its invariant digits, a value that carries no text.
/// </summary>
internal static class StringDecoder
{
    public static string Decode(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
