/*
 * Holds one fixed 16-by-4 uint table, filled in full by the static constructor once, before
 * addition is first touched. Rows 3 and 4 hold equal values, as do rows 10 and 15, so 14 rows are
 * distinct. Every other row is unique within the table.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition20_NCUSTTOK1 {
        /// <summary>
        /// The equal rows 3 and 4, and 10 and 15, are each built as their own array, so a write
        /// into one row of a pair is not seen in the other.
        /// </summary>
        static Addition20_NCUSTTOK1() {
            Addition20_NCUSTTOK1.addition = new uint[16][];
            Addition20_NCUSTTOK1.addition[0] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition20_NCUSTTOK1.addition[1] = new uint[] { 276193607U, 839910241U, 1632073300U, 56692854U };
            Addition20_NCUSTTOK1.addition[2] = new uint[] { 844383077U, 271720771U, 1130714230U, 558051924U };
            Addition20_NCUSTTOK1.addition[3] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition20_NCUSTTOK1.addition[4] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition20_NCUSTTOK1.addition[5] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
            Addition20_NCUSTTOK1.addition[6] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition20_NCUSTTOK1.addition[7] = new uint[] { 305398051U, 878060357U, 591729204U, 1164391510U };
            Addition20_NCUSTTOK1.addition[8] = new uint[] { 1880228131U, 1450206977U, 1728147474U, 1164400240U };
            Addition20_NCUSTTOK1.addition[9] = new uint[] { 1947625217U, 372244771U, 1164407830U, 1728124464U };
            Addition20_NCUSTTOK1.addition[10] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition20_NCUSTTOK1.addition[11] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
            Addition20_NCUSTTOK1.addition[12] = new uint[] { 19083346U, 591745652U, 810689349U, 1383351655U };
            Addition20_NCUSTTOK1.addition[13] = new uint[] { 844375367U, 271713061U, 625431670U, 52769364U };
            Addition20_NCUSTTOK1.addition[14] = new uint[] { 56701456U, 1632047222U, 276169569U, 1985241415U };
            Addition20_NCUSTTOK1.addition[15] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
        }

        /// <summary>
        /// Reads need a row from 0 to 15 and a column from 0 to 3; other indices throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
