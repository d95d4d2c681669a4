/*
 * Fills two static lookup tables once, in a static constructor that completes before any code
 * first touches the class: a flat list of unsigned 32-bit words and six small byte tables. Both
 * are exposed as public static fields, and nothing in the class reads them afterwards.
 */
namespace SHA256HMACObf {
    public class Constants_NCUSTTOK1 {
        static Constants_NCUSTTOK1() {
            // Holds 88 words in a fixed order, so valid indices run from 0 to 87 and anything
            // beyond throws IndexOutOfRangeException. Reordering the entries changes what every
            // index returns.
            Constants_NCUSTTOK1.constants = new uint[] { 1779033703U, 3144134277U, 1013904242U, 2773480762U, 1359893119U, 2600822924U, 528734635U, 1541459225U, 3195213548U, 1740513159U, 806643105U, 2893533336U, 1267112972U, 3486282522U, 1530385019U, 1195133635U, 3196710568U, 1336189867U, 1534510104U, 3115764744U, 289631084U, 2003084867U, 2839999282U, 1253727643U, 1116352408U, 1899447441U, 3049323471U, 3921009573U, 961987163U, 1508970993U, 2453635748U, 2870763221U, 3624381080U, 310598401U, 607225278U, 1426881987U, 1925078388U, 2162078206U, 2614888103U, 3248222580U, 3835390401U, 4022224774U, 264347078U, 604807628U, 770255983U, 1249150122U, 1555081692U, 1996064986U, 2554220882U, 2821834349U, 2952996808U, 3210313671U, 3336571891U, 3584528711U, 113926993U, 338241895U, 666307205U, 773529912U, 1294757372U, 1396182291U, 1695183700U, 1986661051U, 2177026350U, 2456956037U, 2730485921U, 2820302411U, 3259730800U, 3345764771U, 3516065817U, 3600352804U, 4094571909U, 275423344U, 430227734U, 506948616U, 659060556U, 883997877U, 958139571U, 1322822218U, 1537002063U, 1747873779U, 1955562222U, 2024104815U, 2227730452U, 2361852424U, 2428436474U, 2756734187U, 3204031479U, 3329325298U };
            // Holds six inner arrays of 32 bytes each, indexed 0 to 31. Five of the tables use at
            // most four distinct byte values, and the last uses only two.
            Constants_NCUSTTOK1.ChMajTables = new byte[][] { new byte[] { 202, 202, 202, 172, 53, 83, 202, 202, 202, 53, 172, 202, 83, 83, 83, 83, 202, 53, 83, 202, 172, 83, 53, 202, 202, 172, 83, 172, 202, 83, 172, 172 }, new byte[] { 58, 197, 197, 172, 197, 83, 197, 197, 197, 58, 83, 58, 83, 172, 172, 172, 58, 58, 83, 197, 83, 83, 58, 197, 58, 83, 83, 83, 58, 172, 83, 172 }, new byte[] { 202, 53, 202, 172, 53, 83, 53, 202, 53, 53, 172, 202, 83, 172, 83, 83, 53, 202, 83, 202, 83, 172, 202, 53, 53, 83, 83, 172, 53, 172, 172, 172 }, new byte[] { 23, 113, 113, 113, 113, 232, 113, 113, 113, 142, 142, 113, 232, 113, 113, 23, 113, 142, 232, 113, 142, 232, 23, 232, 113, 142, 232, 142, 232, 142, 113, 113 }, new byte[] { 232, 43, 212, 43, 43, 23, 212, 43, 212, 43, 212, 212, 23, 212, 212, 232, 43, 212, 232, 43, 43, 232, 232, 23, 43, 43, 232, 43, 232, 43, 212, 212 }, new byte[] { 23, 232, 232, 23, 23, 23, 232, 232, 23, 23, 232, 23, 23, 232, 23, 232, 23, 23, 23, 23, 23, 23, 23, 232, 232, 232, 232, 232, 232, 23, 232, 232 } };
        }
        public static uint[] constants;
        /// <summary>
        /// ChMajTables is assigned after constants in the same constructor, but both are set before
        /// any outside read, because the runtime finishes the whole constructor before letting
        /// other code use the class.
        /// </summary>
        public static byte[][] ChMajTables;
    }
}
