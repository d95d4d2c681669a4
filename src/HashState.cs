/// <summary>
/// Holds three public array fields with no initialisers, so each starts null.
/// </summary>
internal sealed class HashState
{
    public uint[] Words;
    public uint[][][] Schedule;
    public byte[][] Blocks;
}
