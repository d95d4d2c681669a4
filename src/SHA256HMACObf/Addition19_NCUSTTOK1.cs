/*
 * Holds one fixed 16-by-4 uint table, built once by the static constructor before addition is
 * first read. Rows 0 and 6 are the only equal pair, so 15 rows are distinct. Three pairs mirror
 * each other with columns 0 and 1, and 2 and 3, swapped: rows 1 and 11, rows 5 and 15, and rows 3
 * and 4.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition19_NCUSTTOK1 {
        /// <summary>
        /// Rows 0 and 6 match in value but are separate arrays, so a write to one does not reach
        /// the other.
        /// </summary>
        static Addition19_NCUSTTOK1() {
            Addition19_NCUSTTOK1.addition = new uint[16][];
            Addition19_NCUSTTOK1.addition[0] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition19_NCUSTTOK1.addition[1] = new uint[] { 376701287U, 806757121U, 1732580980U, 23539734U };
            Addition19_NCUSTTOK1.addition[2] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition19_NCUSTTOK1.addition[3] = new uint[] { 839926561U, 1412588867U, 1126257714U, 1698920020U };
            Addition19_NCUSTTOK1.addition[4] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition19_NCUSTTOK1.addition[5] = new uint[] { 1694987792U, 119607346U, 1417045255U, 1980761889U };
            Addition19_NCUSTTOK1.addition[6] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition19_NCUSTTOK1.addition[7] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition19_NCUSTTOK1.addition[8] = new uint[] { 271714081U, 1980785927U, 119633424U, 1694979190U };
            Addition19_NCUSTTOK1.addition[9] = new uint[] { 1980778337U, 271737091U, 1197560950U, 1627616784U };
            Addition19_NCUSTTOK1.addition[10] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition19_NCUSTTOK1.addition[11] = new uint[] { 806757121U, 376701287U, 23539734U, 1732580980U };
            Addition19_NCUSTTOK1.addition[12] = new uint[] { 52760626U, 625422932U, 844366629U, 1417028935U };
            Addition19_NCUSTTOK1.addition[13] = new uint[] { 19083346U, 591745652U, 810689349U, 1383351655U };
            Addition19_NCUSTTOK1.addition[14] = new uint[] { 23533172U, 587280406U, 376727365U, 806748519U };
            Addition19_NCUSTTOK1.addition[15] = new uint[] { 119607346U, 1694987792U, 1980761889U, 1417045255U };
        }

        /// <summary>
        /// A row outside 0 to 15 or a column outside 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
