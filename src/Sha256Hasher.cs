/// <summary>
/// Computes a 32-byte SHA-256 style digest in two stages that share a Sha256State. ProcessBlock
/// takes a 32-byte input, XORs it with a repeated fill byte and extends it with eight fill words.
/// It compresses that block into a starting chain value, and ComputeHash then hashes a padded
/// message from that value. ProcessBlock routes most additions through AddWords and the choose and
/// majority steps through MixBits, which read lookup data from its HashState argument, so its
/// result depends on those tables. ComputeHash uses plain wrapping arithmetic and the static round
/// constants, and it rejects a state until ProcessBlock has set ByteCount to 1.
/// </summary>
internal sealed class Sha256Hasher : Sha256Padder
{
    public static uint TableCount;

    /// <summary>
    /// Required byte length of ProcessBlock's input; any other length throws ArgumentException
    /// before the state is touched.
    /// </summary>
    public static uint InputLength;

    /// <summary>
    /// Size of the array ComputeHash returns: eight 32-bit words written big-endian fill exactly 32
    /// bytes.
    /// </summary>
    public static uint DigestLength;

    /// <summary>
    /// Number of two-bit slices AddWords walks; 16 slices of 2 bits cover one 32-bit word, so every
    /// table set passed to AddWords needs at least 16 rows.
    /// </summary>
    public static uint PairCount;

    /// <summary>
    /// Sixty-four constants indexed by round in ComputeHash's compression loop; ProcessBlock does
    /// not read them and takes its per-round constants from tables.Words[24..87] instead.
    /// </summary>
    private static uint[] roundConstants;

    private static uint[] initialHash;

    static Sha256Hasher()
    {
        Sha256Hasher.TableCount = 37;
        Sha256Hasher.InputLength = 32;
        Sha256Hasher.DigestLength = 32;
        Sha256Hasher.PairCount = 16;
        Sha256Hasher.roundConstants = new uint[] { 1116352408u, 1899447441u, 3049323471u, 3921009573u, 961987163u, 1508970993u, 2453635748u, 2870763221u, 3624381080u, 310598401u, 607225278u, 1426881987u, 1925078388u, 2162078206u, 2614888103u, 3248222580u, 3835390401u, 4022224774u, 264347078u, 604807628u, 770255983u, 1249150122u, 1555081692u, 1996064986u, 2554220882u, 2821834349u, 2952996808u, 3210313671u, 3336571891u, 3584528711u, 113926993u, 338241895u, 666307205u, 773529912u, 1294757372u, 1396182291u, 1695183700u, 1986661051u, 2177026350u, 2456956037u, 2730485921u, 2820302411u, 3259730800u, 3345764771u, 3516065817u, 3600352804u, 4094571909u, 275423344u, 430227734u, 506948616u, 659060556u, 883997877u, 958139571u, 1322822218u, 1537002063u, 1747873779u, 1955562222u, 2024104815u, 2227730452u, 2361852424u, 2428436474u, 2756734187u, 3204031479u, 3329325298u };
        Sha256Hasher.initialHash = new uint[] { 1779033703u, 3144134277u, 1013904242u, 2773480762u, 1359893119u, 2600822924u, 528734635u, 1541459225u };
    }

    /// <summary>
    /// Combines two words two bits at a time, least significant slice first, by looking up a 4-bit
    /// entry per slice. The low two bits of the entry become that slice of the result, and bit 2 is
    /// carried into the next slice. Each tables[i] needs at least four words, which hold 32
    /// nibbles. The carry out of the top slice is dropped, and the result depends entirely on the
    /// table contents.
    /// </summary>
    private uint AddWords(uint first, uint second, uint[][] tables)
    {
        uint result = 0;
        byte carry = 0;
        for (uint i = 0; i < Sha256Hasher.PairCount; i++)
        {
            uint firstPair = first >> ((int)i * 2 & 31) & 3;
            uint secondPair = second >> ((int)i * 2 & 31) & 3;
            // The five-bit index packs carry, first pair and second pair. For example, carry 0,
            // firstPair 3 and secondPair 2 give index 14, so byteIndex 7, wordIndex 1 and
            // byteInWord 3, and an even index picks the high nibble of that byte.
            uint index = (uint)carry << 4 | firstPair << 2 | secondPair;
            uint byteIndex = index >> 1;
            byte entry = 0;
            uint wordIndex = byteIndex >> 2;
            uint byteInWord = byteIndex % 4;
            uint word = tables[i][wordIndex];
            // Bytes are numbered from the most significant end, so byteInWord 0 shifts right by 24
            // and byteInWord 3 shifts by 0.
            word = word >> ((int)(3 - byteInWord) << 3);
            word = word & 255;
            entry = (byte)(word & 255);
            // Each byte holds two entries: odd indices use the low nibble and even indices the
            // high nibble.
            if (index % 2 != 0)
            {
                entry = (byte)(entry & 15);
            }
            else
            {
                entry = (byte)(entry >> 4);
            }
            carry = (entry & 4) != 0 ? (byte)1 : (byte)0;
            byte sum = (byte)(entry & 3);
            result = result | (uint)sum << ((int)i * 2 & 31);
        }
        return result;
    }

    /// <summary>
    /// Applies a per-bit three-input boolean function given as a truth table. For each bit position
    /// i, the bits of x, y and z form a 3-bit selector, and table[i] supplies the output bit.
    /// Because every position has its own byte, table must hold at least 32 bytes.
    /// </summary>
    private uint MixBits(uint x, uint y, uint z, byte[] table)
    {
        uint result = 0;
        for (uint i = 0; i < 32; i++)
        {
            byte xBit = ((int)x & 1 << (int)i) != 0 ? (byte)1 : (byte)0;
            byte yBit = ((int)y & 1 << (int)i) != 0 ? (byte)1 : (byte)0;
            byte zBit = ((int)z & 1 << (int)i) != 0 ? (byte)1 : (byte)0;
            int selector = xBit << 2 | yBit << 1 | zBit;
            byte bit = 0;
            // Selector 0 tests the top bit 128, and selector 7 tests bit 1. For example, x=1, y=0,
            // z=1 gives selector 5 and mask 128>>5 = 4.
            if ((table[i] & 128 >> selector) != 0)
            {
                bit = 1;
            }
            result = result | (uint)bit << ((int)i & 31);
        }
        return result;
    }

    /// <summary>
    /// Builds the chain value that ComputeHash starts from. The 32-byte input is XORed word by word
    /// with the fill byte, and 64 compression rounds run with table-driven arithmetic. The final
    /// words are stored in state.HashState.
    /// </summary>
    public void ProcessBlock(byte[] input, byte fill, HashState tables, Sha256State state)
    {
        if (input.GetLength(0) != Sha256Hasher.InputLength)
        {
            throw new System.ArgumentException();
        }
        // The state is cleared and marked unready before any work, so a failure partway through
        // leaves ByteCount at 0 and ComputeHash refuses the state.
        state.ByteCount = 0;
        System.Array.Clear(state.HashState, 0, state.HashState.GetLength(0));
        uint[] schedule = new uint[64];
        // The fill byte is repeated into all four bytes, so fill 0xAB gives 0xABABABAB.
        uint fillWord = (uint)fill << 24 | (uint)fill << 16 | (uint)fill << 8 | fill;
        uint offset = 0;
        uint round;
        for (round = 0; round < 8; round++)
        {
            uint word = (uint)input[offset] << 24 | (uint)input[offset + 1] << 16 | (uint)input[offset + 2] << 8 | input[offset + 3];
            offset = offset + 4;
            schedule[round] = word ^ fillWord;
        }
        // The input supplies only eight words; the rest of the 16-word block is the fill word
        // alone.
        for (round = 8; round <= 15; round++)
        {
            schedule[round] = fillWord;
        }
        uint temp1 = 0;
        uint temp2 = 0;
        uint temp3 = 0;
        uint choice = 0;
        uint majority = 0;
        // Each branch forms the same four-term schedule sum, SmallSigma1(w[t-2]) + w[t-7] +
        // SmallSigma0(w[t-15]) + w[t-16]. The branches differ in how the terms are grouped and
        // which Schedule table each addition uses, so the tables chosen must match the grouping.
        for (round = 16; round < 64; round++)
        {
            // Rounds 16 and 17 use literal indices and a plain wrapping + between SmallSigma1 and
            // w[t-7].
            if (round == 16)
            {
                temp1 = this.AddWords(schedule[0], WordFunctions.SmallSigma1(schedule[14]) + schedule[9], tables.Schedule[0]);
                schedule[round] = this.AddWords(temp1, WordFunctions.SmallSigma0(schedule[1]), tables.Schedule[1]);
            }
            else if (round == 17)
            {
                temp1 = this.AddWords(schedule[1], WordFunctions.SmallSigma1(schedule[15]) + schedule[10], tables.Schedule[2]);
                schedule[round] = this.AddWords(temp1, WordFunctions.SmallSigma0(schedule[round - 15]), tables.Schedule[3]);
            }
            else if (round == 18 || round == 20 || round == 22)
            {
                temp1 = this.AddWords(WordFunctions.SmallSigma1(schedule[round - 2]), schedule[round - 7], tables.Schedule[31]);
                temp2 = this.AddWords(temp1, schedule[round - 16], tables.Schedule[4]);
                schedule[round] = this.AddWords(temp2, WordFunctions.SmallSigma0(schedule[round - 15]), tables.Schedule[5]);
            }
            else if (round == 19 || round == 21)
            {
                temp1 = this.AddWords(WordFunctions.SmallSigma1(schedule[round - 2]), schedule[round - 7], tables.Schedule[31]);
                temp2 = this.AddWords(temp1, schedule[round - 16], tables.Schedule[8]);
                schedule[round] = this.AddWords(temp2, WordFunctions.SmallSigma0(schedule[round - 15]), tables.Schedule[6]);
            }
            else if (round == 23)
            {
                temp1 = this.AddWords(WordFunctions.SmallSigma1(schedule[round - 2]), WordFunctions.SmallSigma0(schedule[round - 15]), tables.Schedule[31]);
                temp2 = this.AddWords(temp1, schedule[round - 7], tables.Schedule[4]);
                schedule[round] = this.AddWords(temp2, schedule[round - 16], tables.Schedule[7]);
            }
            else if (round >= 24 && round <= 30)
            {
                temp1 = this.AddWords(WordFunctions.SmallSigma1(schedule[round - 2]), WordFunctions.SmallSigma0(schedule[round - 15]), tables.Schedule[31]);
                temp2 = this.AddWords(schedule[round - 7], schedule[round - 16], tables.Schedule[9]);
                schedule[round] = this.AddWords(temp2, temp1, tables.Schedule[12]);
            }
            else if (round != 31)
            {
                temp1 = this.AddWords(WordFunctions.SmallSigma1(schedule[round - 2]), schedule[round - 7], tables.Schedule[10]);
                temp2 = this.AddWords(WordFunctions.SmallSigma0(schedule[round - 15]), schedule[round - 16], tables.Schedule[33]);
                schedule[round] = this.AddWords(temp2, temp1, tables.Schedule[12]);
            }
            else
            {
                temp1 = this.AddWords(WordFunctions.SmallSigma1(schedule[round - 2]), schedule[round - 7], tables.Schedule[10]);
                temp2 = this.AddWords(WordFunctions.SmallSigma0(schedule[round - 15]), schedule[round - 16], tables.Schedule[32]);
                schedule[round] = this.AddWords(temp2, temp1, tables.Schedule[12]);
            }
        }
        uint stateA = 0;
        uint stateB = 0;
        uint stateC = 0;
        uint stateD = 0;
        uint stateE = 0;
        uint stateF = 0;
        uint stateG = 0;
        uint stateH = 0;
        uint roundSum = 0;
        uint upperSum = 0;
        uint[] hash = new uint[8];
        for (round = 0; round < 8; round++)
        {
            hash[round] = tables.Words[round];
        }
        // The working variables start from tables.Words[0..7] rather than from initialHash.
        stateA = hash[0];
        stateB = hash[1];
        stateC = hash[2];
        stateD = hash[3];
        stateE = hash[4];
        stateF = hash[5];
        stateG = hash[6];
        stateH = hash[7];
        for (round = 0; round < 64; round++)
        {
            if (round == 0)
            {
                // Round 0 uses plain addition and the direct Choose and Majority functions; later
                // rounds swap these for table lookups.
                temp1 = stateH + WordFunctions.BigSigma1(stateE) + WordFunctions.Choose(stateE, stateF, stateG) + tables.Words[24 + round];
                roundSum = this.AddWords(schedule[round], temp1, tables.Schedule[13]);
            }
            else if (round == 1)
            {
                temp1 = stateH + tables.Words[24 + round];
                choice = this.MixBits(stateE, stateF, stateG, tables.Blocks[0]);
                temp2 = this.AddWords(WordFunctions.BigSigma1(stateE), choice, tables.Schedule[14]);
                temp3 = this.AddWords(temp2, temp1, tables.Schedule[17]);
                roundSum = this.AddWords(temp3, schedule[round], tables.Schedule[36]);
            }
            else if (round == 2)
            {
                temp1 = stateH + tables.Words[24 + round];
                choice = this.MixBits(stateE, stateF, stateG, tables.Blocks[1]);
                temp2 = this.AddWords(WordFunctions.BigSigma1(stateE), choice, tables.Schedule[15]);
                temp3 = this.AddWords(temp2, temp1, tables.Schedule[17]);
                roundSum = this.AddWords(temp3, schedule[round], tables.Schedule[21]);
            }
            else if (round == 3)
            {
                temp1 = stateH + tables.Words[24 + round];
                choice = this.MixBits(stateE, stateF, stateG, tables.Blocks[2]);
                temp2 = this.AddWords(WordFunctions.BigSigma1(stateE), choice, tables.Schedule[16]);
                temp3 = this.AddWords(temp2, temp1, tables.Schedule[17]);
                roundSum = this.AddWords(temp3, schedule[round], tables.Schedule[36]);
            }
            else if (round >= 4 && round <= 7 || round >= 16 && round <= 63)
            {
                choice = this.MixBits(stateE, stateF, stateG, tables.Blocks[2]);
                temp1 = this.AddWords(WordFunctions.BigSigma1(stateE), choice, tables.Schedule[16]);
                temp2 = this.AddWords(temp1, tables.Words[24 + round], tables.Schedule[17]);
                temp3 = this.AddWords(temp2, stateH, tables.Schedule[18]);
                // Only the odd rounds 5 and 7 reach the else branch and use Schedule[35].
                if (round % 2 == 0 || round >= 16)
                {
                    roundSum = this.AddWords(temp3, schedule[round], tables.Schedule[19]);
                }
                else
                {
                    roundSum = this.AddWords(temp3, schedule[round], tables.Schedule[35]);
                }
            }
            else if (round >= 8 && round <= 15)
            {
                // In rounds 8 to 15 the round constant and schedule word are added directly before
                // the table-driven additions.
                temp1 = tables.Words[24 + round] + schedule[round];
                choice = this.MixBits(stateE, stateF, stateG, tables.Blocks[2]);
                temp2 = this.AddWords(WordFunctions.BigSigma1(stateE), choice, tables.Schedule[16]);
                temp3 = this.AddWords(temp2, temp1, tables.Schedule[17]);
                roundSum = this.AddWords(temp3, stateH, tables.Schedule[20]);
            }
            // The old A and E are saved because both are overwritten below before the register
            // shift copies them into B and F.
            uint previousA = stateA;
            uint previousE = stateE;
            if (round == 0)
            {
                upperSum = WordFunctions.BigSigma0(stateA) + WordFunctions.Majority(stateA, stateB, stateC);
            }
            else if (round == 1)
            {
                majority = this.MixBits(stateA, stateB, stateC, tables.Blocks[3]);
                upperSum = this.AddWords(WordFunctions.BigSigma0(stateA), majority, tables.Schedule[22]);
            }
            else if (round == 2)
            {
                majority = this.MixBits(stateA, stateB, stateC, tables.Blocks[4]);
                upperSum = this.AddWords(WordFunctions.BigSigma0(stateA), majority, tables.Schedule[23]);
            }
            else
            {
                majority = this.MixBits(stateA, stateB, stateC, tables.Blocks[5]);
                upperSum = this.AddWords(WordFunctions.BigSigma0(stateA), majority, tables.Schedule[24]);
            }
            // stateD is read here before the shift below replaces it with stateC, so E receives
            // roundSum plus the old D.
            if (round <= 3)
            {
                stateE = this.AddWords(roundSum, stateD, tables.Schedule[26]);
            }
            else
            {
                stateE = this.AddWords(roundSum, stateD, tables.Schedule[25]);
            }
            if (round == 0)
            {
                stateA = this.AddWords(roundSum, upperSum, tables.Schedule[34]);
            }
            else
            {
                stateA = this.AddWords(roundSum, upperSum, tables.Schedule[27]);
            }
            stateH = stateG;
            stateG = stateF;
            stateF = previousE;
            stateD = stateC;
            stateC = stateB;
            stateB = previousA;
        }
        // Each final word is the working variable plus two table words, Words[8+2k] and
        // Words[9+2k], added in two table-driven steps. This is unlike ComputeHash, which adds the
        // previous hash word once.
        temp1 = this.AddWords(stateA, tables.Words[8], tables.Schedule[28]);
        hash[0] = this.AddWords(temp1, tables.Words[9], tables.Schedule[30]);
        temp1 = this.AddWords(stateB, tables.Words[10], tables.Schedule[28]);
        hash[1] = this.AddWords(temp1, tables.Words[11], tables.Schedule[30]);
        temp1 = this.AddWords(stateC, tables.Words[12], tables.Schedule[28]);
        hash[2] = this.AddWords(temp1, tables.Words[13], tables.Schedule[30]);
        temp1 = this.AddWords(stateD, tables.Words[14], tables.Schedule[28]);
        hash[3] = this.AddWords(temp1, tables.Words[15], tables.Schedule[30]);
        temp1 = this.AddWords(stateE, tables.Words[16], tables.Schedule[29]);
        hash[4] = this.AddWords(temp1, tables.Words[17], tables.Schedule[30]);
        temp1 = this.AddWords(stateF, tables.Words[18], tables.Schedule[29]);
        hash[5] = this.AddWords(temp1, tables.Words[19], tables.Schedule[30]);
        temp1 = this.AddWords(stateG, tables.Words[20], tables.Schedule[29]);
        hash[6] = this.AddWords(temp1, tables.Words[21], tables.Schedule[30]);
        temp1 = this.AddWords(stateH, tables.Words[22], tables.Schedule[29]);
        hash[7] = this.AddWords(temp1, tables.Words[23], tables.Schedule[30]);
        for (round = 0; round < 8; round++)
        {
            state.HashState[round] = hash[round];
        }
        // ByteCount is set to 1 only after HashState is fully written, and that is what
        // ComputeHash checks.
        state.ByteCount = 1;
    }

    /// <summary>
    /// Hashes the first length bytes of message, starting from the chain value that ProcessBlock
    /// left in state rather than from initialHash. The result is returned as a new 32-byte array.
    /// </summary>
    public byte[] ComputeHash(Sha256State state, byte[] message, uint length)
    {
        // length may be less than the array size, so only a prefix of message is hashed; a longer
        // length throws.
        if (length > message.GetLength(0))
        {
            throw new System.ArgumentException();
        }
        // A ByteCount of 0 means ProcessBlock has not completed on this state.
        if (state.ByteCount == 0)
        {
            throw new System.ArgumentException();
        }
        byte[] digest = new byte[Sha256Hasher.DigestLength];
        uint paddedLength = GetPaddedLength(length);
        byte[] padded = PadMessage(message, length, state.ByteCount);
        uint offset = 0;
        uint[] schedule = new uint[64];
        uint[] hash = new uint[8];
        for (uint i = 0; i < 8; i++)
        {
            hash[i] = state.HashState[i];
        }
        // Each block is 64 bytes, so a padded length of 128 gives two blocks.
        uint blockCount = paddedLength >> 6;
        for (uint block = 0; block < blockCount; block++)
        {
            for (uint i = 0; i < 16; i++)
            {
                // Block bytes are read big-endian, so bytes 01 02 03 04 form the word 0x01020304.
                schedule[i] = (padded[offset] & 255u) << 24 | (padded[offset + 1] & 255u) << 16 | (padded[offset + 2] & 255u) << 8 | padded[offset + 3] & 255u;
                offset += 4;
            }
            // The remaining 48 schedule words use plain wrapping addition, with no lookup tables.
            for (uint i = 16; i < 64; i++)
            {
                schedule[i] = WordFunctions.SmallSigma1(schedule[i - 2]) + schedule[i - 7] + WordFunctions.SmallSigma0(schedule[i - 15]) + schedule[i - 16];
            }
            uint stateA = hash[0];
            uint stateB = hash[1];
            uint stateC = hash[2];
            uint stateD = hash[3];
            uint stateE = hash[4];
            uint stateF = hash[5];
            uint stateG = hash[6];
            uint stateH = hash[7];
            for (uint i = 0; i < 64; i++)
            {
                // Standard compression round with wrapping uint addition.
                uint temp1 = stateH + WordFunctions.BigSigma1(stateE) + WordFunctions.Choose(stateE, stateF, stateG) + Sha256Hasher.roundConstants[i] + schedule[i];
                uint temp2 = WordFunctions.BigSigma0(stateA) + WordFunctions.Majority(stateA, stateB, stateC);
                stateH = stateG;
                stateG = stateF;
                stateF = stateE;
                stateE = stateD + temp1;
                stateD = stateC;
                stateC = stateB;
                stateB = stateA;
                stateA = temp1 + temp2;
            }
            // Adding each working variable back into the running hash makes each block's output
            // the chain value for the next block.
            hash[0] = stateA + hash[0];
            hash[1] = stateB + hash[1];
            hash[2] = stateC + hash[2];
            hash[3] = stateD + hash[3];
            hash[4] = stateE + hash[4];
            hash[5] = stateF + hash[5];
            hash[6] = stateG + hash[6];
            hash[7] = stateH + hash[7];
        }
        offset = 0;
        // Words are written out big-endian, so hash[0] = 0x01020304 fills digest[0..3] with 01 02
        // 03 04.
        for (uint i = 0; i < 8; i++)
        {
            digest[offset] = (byte)(hash[i] >> 24 & 255);
            digest[offset + 1] = (byte)(hash[i] >> 16 & 255);
            digest[offset + 2] = (byte)(hash[i] >> 8 & 255);
            digest[offset + 3] = (byte)(hash[i] & 255);
            offset += 4;
        }
        return digest;
    }
}
