/*
 * Holds one fixed 16-by-4 uint table that the static constructor builds once, before code first
 * reads addition. Rows 3 and 4 match, as do rows 5 and 15, leaving 14 distinct rows. Two pairs
 * mirror each other with columns 0 and 1, and 2 and 3, exchanged: rows 0 and 6, and rows 1 and 11.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition21_NCUSTTOK1 {
        /// <summary>
        /// Matching rows are separate arrays, so a change through one row's array leaves its match
        /// as it was.
        /// </summary>
        static Addition21_NCUSTTOK1() {
            Addition21_NCUSTTOK1.addition = new uint[16][];
            Addition21_NCUSTTOK1.addition[0] = new uint[] { 1159943732U, 587281426U, 1446274885U, 873612579U };
            Addition21_NCUSTTOK1.addition[1] = new uint[] { 23533172U, 587280406U, 376727365U, 806748519U };
            Addition21_NCUSTTOK1.addition[2] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition21_NCUSTTOK1.addition[3] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition21_NCUSTTOK1.addition[4] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition21_NCUSTTOK1.addition[5] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
            Addition21_NCUSTTOK1.addition[6] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition21_NCUSTTOK1.addition[7] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition21_NCUSTTOK1.addition[8] = new uint[] { 119607346U, 1694987792U, 1980761889U, 1417045255U };
            Addition21_NCUSTTOK1.addition[9] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            Addition21_NCUSTTOK1.addition[10] = new uint[] { 1728140912U, 19099666U, 1450198375U, 1880254209U };
            Addition21_NCUSTTOK1.addition[11] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition21_NCUSTTOK1.addition[12] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition21_NCUSTTOK1.addition[13] = new uint[] { 591745652U, 19083346U, 1383351655U, 810689349U };
            Addition21_NCUSTTOK1.addition[14] = new uint[] { 806757121U, 376701287U, 23539734U, 1732580980U };
            Addition21_NCUSTTOK1.addition[15] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
        }

        /// <summary>
        /// Any index outside rows 0 to 15 or columns 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
