/*
 * Holds one fixed 16-by-4 uint table that the static constructor builds once, before addition is
 * first touched. Its rows take eleven distinct values: rows 3, 5 and 12 match, and so do rows 0
 * and 10, rows 2 and 8, and rows 11 and 13, while the other seven rows are unique. Rows 0 and 10
 * carry the values of rows 11 and 13 with columns 0 and 1, and 2 and 3, swapped.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition16_NCUSTTOK1 {
        /// <summary>
        /// Every row, matching or not, is its own array, so writing into one row leaves the rest
        /// untouched.
        /// </summary>
        static Addition16_NCUSTTOK1() {
            Addition16_NCUSTTOK1.addition = new uint[16][];
            Addition16_NCUSTTOK1.addition[0] = new uint[] { 1159943732U, 587281426U, 1446274885U, 873612579U };
            Addition16_NCUSTTOK1.addition[1] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition16_NCUSTTOK1.addition[2] = new uint[] { 271720771U, 844383077U, 558051924U, 1130714230U };
            Addition16_NCUSTTOK1.addition[3] = new uint[] { 1130705492U, 558043186U, 1417036645U, 844374339U };
            Addition16_NCUSTTOK1.addition[4] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition16_NCUSTTOK1.addition[5] = new uint[] { 1130705492U, 558043186U, 1417036645U, 844374339U };
            Addition16_NCUSTTOK1.addition[6] = new uint[] { 1446266147U, 873603841U, 1732597300U, 1159934994U };
            Addition16_NCUSTTOK1.addition[7] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition16_NCUSTTOK1.addition[8] = new uint[] { 271720771U, 844383077U, 558051924U, 1130714230U };
            Addition16_NCUSTTOK1.addition[9] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition16_NCUSTTOK1.addition[10] = new uint[] { 1159943732U, 587281426U, 1446274885U, 873612579U };
            Addition16_NCUSTTOK1.addition[11] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition16_NCUSTTOK1.addition[12] = new uint[] { 1130705492U, 558043186U, 1417036645U, 844374339U };
            Addition16_NCUSTTOK1.addition[13] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition16_NCUSTTOK1.addition[14] = new uint[] { 839926561U, 1412588867U, 1126257714U, 1698920020U };
            Addition16_NCUSTTOK1.addition[15] = new uint[] { 1698911282U, 1126248976U, 1985242435U, 1412580129U };
        }

        /// <summary>
        /// Reads outside rows 0 to 15 or columns 0 to 3 throw IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
