/// <summary>
/// Thrown by DerReader on malformed DER input.
/// </summary>
internal sealed class DerFormatException : System.FormatException
{
}
