/*
 * Holds one fixed 16-by-4 uint table, filled in full by the static constructor once, before code
 * first reads addition. Fifteen of its rows are distinct: rows 1 and 12 are the only pair with
 * equal values. Row 15 holds row 8's values with columns 0 and 1, and 2 and 3, swapped.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition10_NCUSTTOK1 {
        /// <summary>
        /// Equal rows 1 and 12 are built as two separate arrays, so changing an element of one does
        /// not change the other.
        /// </summary>
        static Addition10_NCUSTTOK1() {
            Addition10_NCUSTTOK1.addition = new uint[16][];
            Addition10_NCUSTTOK1.addition[0] = new uint[] { 1728148502U, 19076656U, 1947616615U, 372270849U };
            Addition10_NCUSTTOK1.addition[1] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition10_NCUSTTOK1.addition[2] = new uint[] { 625422932U, 52760626U, 1417028935U, 844366629U };
            Addition10_NCUSTTOK1.addition[3] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition10_NCUSTTOK1.addition[4] = new uint[] { 1880228131U, 1450206977U, 1728147474U, 1164400240U };
            Addition10_NCUSTTOK1.addition[5] = new uint[] { 1694987792U, 119607346U, 1417045255U, 1980761889U };
            Addition10_NCUSTTOK1.addition[6] = new uint[] { 372244771U, 1947625217U, 1728124464U, 1164407830U };
            Addition10_NCUSTTOK1.addition[7] = new uint[] { 839918851U, 1412581157U, 620975154U, 1193637460U };
            Addition10_NCUSTTOK1.addition[8] = new uint[] { 271714081U, 1980785927U, 119633424U, 1694979190U };
            Addition10_NCUSTTOK1.addition[9] = new uint[] { 1980778337U, 271737091U, 1197560950U, 1627616784U };
            Addition10_NCUSTTOK1.addition[10] = new uint[] { 1951548707U, 1378886401U, 1732605010U, 1159942704U };
            Addition10_NCUSTTOK1.addition[11] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition10_NCUSTTOK1.addition[12] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition10_NCUSTTOK1.addition[13] = new uint[] { 839910241U, 276193607U, 56692854U, 1632073300U };
            Addition10_NCUSTTOK1.addition[14] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition10_NCUSTTOK1.addition[15] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
        }

        /// <summary>
        /// The field starts null and is set only by the static constructor, which the runtime runs
        /// before the first access, so the first read already sees the filled table. Indices past
        /// 15 or 3 throw IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
