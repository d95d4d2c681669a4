/*
 * Holds one fixed 16-by-4 uint table that the static constructor builds once, before the addition
 * field is first read. Nine distinct rows occur: one in rows 0, 5, 7 and 8, one in rows 4, 9 and
 * 10, one in rows 2 and 14, and one in rows 6 and 15. Rows 1, 3, 11, 12 and 13 each appear once.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition1_NCUSTTOK1 {
        /// <summary>
        /// Rows with the same values are still separate arrays, so editing one leaves its matches
        /// unchanged.
        /// </summary>
        static Addition1_NCUSTTOK1() {
            Addition1_NCUSTTOK1.addition = new uint[16][];
            Addition1_NCUSTTOK1.addition[0] = new uint[] { 19076656U, 1728148502U, 372270849U, 1947616615U };
            Addition1_NCUSTTOK1.addition[1] = new uint[] { 271720771U, 844383077U, 558051924U, 1130714230U };
            Addition1_NCUSTTOK1.addition[2] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition1_NCUSTTOK1.addition[3] = new uint[] { 271714081U, 1980785927U, 119633424U, 1694979190U };
            Addition1_NCUSTTOK1.addition[4] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition1_NCUSTTOK1.addition[5] = new uint[] { 19076656U, 1728148502U, 372270849U, 1947616615U };
            Addition1_NCUSTTOK1.addition[6] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition1_NCUSTTOK1.addition[7] = new uint[] { 19076656U, 1728148502U, 372270849U, 1947616615U };
            Addition1_NCUSTTOK1.addition[8] = new uint[] { 19076656U, 1728148502U, 372270849U, 1947616615U };
            Addition1_NCUSTTOK1.addition[9] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition1_NCUSTTOK1.addition[10] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition1_NCUSTTOK1.addition[11] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition1_NCUSTTOK1.addition[12] = new uint[] { 839926561U, 1412588867U, 1126257714U, 1698920020U };
            Addition1_NCUSTTOK1.addition[13] = new uint[] { 19083346U, 591745652U, 810689349U, 1383351655U };
            Addition1_NCUSTTOK1.addition[14] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition1_NCUSTTOK1.addition[15] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
        }

        /// <summary>
        /// Indices beyond row 15 or column 3 throw IndexOutOfRangeException, and so do negative
        /// indices.
        /// </summary>
        public static uint[][] addition;
    }
}
