/// <summary>
/// Holds eight 32-bit hash words and a byte count, both starting zeroed.
/// </summary>
internal sealed class Sha256State
{
    public uint[] HashState;
    public uint ByteCount;
    public Sha256State()
    {
        ByteCount = 0;
        HashState = new uint[8];
    }
}
