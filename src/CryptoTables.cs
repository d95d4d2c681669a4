/// <summary>
/// Builds one HashState whose Schedule, Words and Blocks point at static lookup tables, and hands
/// it out for one accepted name only. The constructor allocates TableCount slots of PairCount
/// four-word rows, then replaces slots 0 through 36 with static arrays, so any slots past 36 keep
/// their zero-filled rows. GetTableByName compares its argument with a decoded string and either
/// returns the shared state or throws.
/// </summary>
internal sealed class CryptoTables
{
    /// <summary>
    /// Holds a single entry. Every successful GetTableByName call returns this same object, so all
    /// callers share one state.
    /// </summary>
    private HashState[] hashStates;

    public CryptoTables()
    {
        hashStates = new HashState[1];
        hashStates[0] = new HashState();
        // Indexed by uint. TableCount and PairCount come from Sha256Hasher and fix the outer two
        // dimensions.
        uint[][][] tables = new uint[Sha256Hasher.TableCount][][];
        for (uint index = 0; index < Sha256Hasher.TableCount; index++)
        {
            tables[index] = new uint[Sha256Hasher.PairCount][];
            for (uint i = 0; i < Sha256Hasher.PairCount; i++)
                tables[index][i] = new uint[4];
        }
        // Array assignment shares the static tables by reference, so writes through the HashState
        // change them for every user. TableCount must be at least 37, or these indices throw.
        tables[0] = SHA256HMACObf.Addition0_NCUSTTOK1.addition;
        tables[1] = SHA256HMACObf.Addition1_NCUSTTOK1.addition;
        tables[2] = SHA256HMACObf.Addition2_NCUSTTOK1.addition;
        tables[3] = SHA256HMACObf.Addition3_NCUSTTOK1.addition;
        tables[4] = SHA256HMACObf.Addition4_NCUSTTOK1.addition;
        tables[5] = SHA256HMACObf.Addition5_NCUSTTOK1.addition;
        tables[6] = SHA256HMACObf.Addition6_NCUSTTOK1.addition;
        tables[7] = SHA256HMACObf.Addition7_NCUSTTOK1.addition;
        tables[8] = SHA256HMACObf.Addition8_NCUSTTOK1.addition;
        tables[9] = SHA256HMACObf.Addition9_NCUSTTOK1.addition;
        tables[10] = SHA256HMACObf.Addition10_NCUSTTOK1.addition;
        tables[11] = SHA256HMACObf.Addition11_NCUSTTOK1.addition;
        tables[12] = SHA256HMACObf.Addition12_NCUSTTOK1.addition;
        tables[13] = SHA256HMACObf.Addition13_NCUSTTOK1.addition;
        tables[14] = SHA256HMACObf.Addition14_NCUSTTOK1.addition;
        tables[15] = SHA256HMACObf.Addition15_NCUSTTOK1.addition;
        tables[16] = SHA256HMACObf.Addition16_NCUSTTOK1.addition;
        tables[17] = SHA256HMACObf.Addition17_NCUSTTOK1.addition;
        tables[18] = SHA256HMACObf.Addition18_NCUSTTOK1.addition;
        tables[19] = SHA256HMACObf.Addition19_NCUSTTOK1.addition;
        tables[20] = SHA256HMACObf.Addition20_NCUSTTOK1.addition;
        tables[21] = SHA256HMACObf.Addition21_NCUSTTOK1.addition;
        tables[22] = SHA256HMACObf.Addition22_NCUSTTOK1.addition;
        tables[23] = SHA256HMACObf.Addition23_NCUSTTOK1.addition;
        tables[24] = SHA256HMACObf.Addition24_NCUSTTOK1.addition;
        tables[25] = SHA256HMACObf.Addition25_NCUSTTOK1.addition;
        tables[26] = SHA256HMACObf.Addition26_NCUSTTOK1.addition;
        tables[27] = SHA256HMACObf.Addition27_NCUSTTOK1.addition;
        tables[28] = SHA256HMACObf.Addition28_NCUSTTOK1.addition;
        tables[29] = SHA256HMACObf.Addition29_NCUSTTOK1.addition;
        tables[30] = SHA256HMACObf.Addition30_NCUSTTOK1.addition;
        tables[31] = SHA256HMACObf.Addition31_NCUSTTOK1.addition;
        tables[32] = SHA256HMACObf.Addition32_NCUSTTOK1.addition;
        tables[33] = SHA256HMACObf.Addition33_NCUSTTOK1.addition;
        tables[34] = SHA256HMACObf.Addition34_NCUSTTOK1.addition;
        tables[35] = SHA256HMACObf.Addition35_NCUSTTOK1.addition;
        tables[36] = SHA256HMACObf.Addition36_NCUSTTOK1.addition;
        // The state receives this array itself, so writes through Schedule reach the same slots.
        hashStates[0].Schedule = tables;
        hashStates[0].Words = SHA256HMACObf.Constants_NCUSTTOK1.constants;
        hashStates[0].Blocks = SHA256HMACObf.Constants_NCUSTTOK1.ChMajTables;
    }
    /// <summary>
    /// Uses ordinal string equality; any other string, including null, throws ArgumentException.
    /// </summary>
    public HashState GetTableByName(string txt)
    {
        if (txt == StringDecoder.Decode(-696396423))
            return hashStates[0];
        throw new System.ArgumentException();
    }
}
