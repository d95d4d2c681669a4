/*
 * Holds one fixed 16-by-4 uint table that the static constructor builds in full, once, before the
 * addition field is first read. Only four distinct rows occur: one in rows 0, 5, 6, 7, 8 and 15, a
 * second in rows 1, 2, 11, 12 and 14, a third in rows 3, 4, 9 and 10, and a fourth only in row 13.
 * The second and fourth are the first and third with columns 0 and 1, and 2 and 3, swapped.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition0_NCUSTTOK1 {
        /// <summary>
        /// Each row gets its own new array, so rows equal in value are still separate objects and a
        /// write into one leaves the others unchanged.
        /// </summary>
        static Addition0_NCUSTTOK1() {
            Addition0_NCUSTTOK1.addition = new uint[16][];
            Addition0_NCUSTTOK1.addition[0] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition0_NCUSTTOK1.addition[1] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition0_NCUSTTOK1.addition[2] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition0_NCUSTTOK1.addition[3] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition0_NCUSTTOK1.addition[4] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition0_NCUSTTOK1.addition[5] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition0_NCUSTTOK1.addition[6] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition0_NCUSTTOK1.addition[7] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition0_NCUSTTOK1.addition[8] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition0_NCUSTTOK1.addition[9] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition0_NCUSTTOK1.addition[10] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition0_NCUSTTOK1.addition[11] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition0_NCUSTTOK1.addition[12] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition0_NCUSTTOK1.addition[13] = new uint[] { 305398051U, 878060357U, 591729204U, 1164391510U };
            Addition0_NCUSTTOK1.addition[14] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition0_NCUSTTOK1.addition[15] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
        }

        /// <summary>
        /// Row indices outside 0 to 15 or column indices outside 0 to 3 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
