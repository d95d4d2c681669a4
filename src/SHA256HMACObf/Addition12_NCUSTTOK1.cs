/*
 * Holds one fixed 16-by-4 uint table that the static constructor fills once, before the addition
 * field is first read. Rows 1 and 12 are equal, as are rows 3 and 4, leaving 14 distinct rows. Row
 * 15 is row 5 with columns 0 and 1, and 2 and 3, exchanged.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition12_NCUSTTOK1 {
        /// <summary>
        /// Rows 3 and 4, and rows 1 and 12, are separate arrays that happen to match, so a change
        /// to one row's elements is not seen in its twin.
        /// </summary>
        static Addition12_NCUSTTOK1() {
            Addition12_NCUSTTOK1.addition = new uint[16][];
            Addition12_NCUSTTOK1.addition[0] = new uint[] { 1947625217U, 372244771U, 1164407830U, 1728124464U };
            Addition12_NCUSTTOK1.addition[1] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition12_NCUSTTOK1.addition[2] = new uint[] { 558043186U, 1130705492U, 844374339U, 1417036645U };
            Addition12_NCUSTTOK1.addition[3] = new uint[] { 1450206977U, 1880228131U, 1164400240U, 1728147474U };
            Addition12_NCUSTTOK1.addition[4] = new uint[] { 1450206977U, 1880228131U, 1164400240U, 1728147474U };
            Addition12_NCUSTTOK1.addition[5] = new uint[] { 1980778337U, 271737091U, 1197560950U, 1627616784U };
            Addition12_NCUSTTOK1.addition[6] = new uint[] { 19076656U, 1728148502U, 372270849U, 1947616615U };
            Addition12_NCUSTTOK1.addition[7] = new uint[] { 839910241U, 276193607U, 56692854U, 1632073300U };
            Addition12_NCUSTTOK1.addition[8] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            Addition12_NCUSTTOK1.addition[9] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
            Addition12_NCUSTTOK1.addition[10] = new uint[] { 587272816U, 23556182U, 309330279U, 1884710725U };
            Addition12_NCUSTTOK1.addition[11] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition12_NCUSTTOK1.addition[12] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition12_NCUSTTOK1.addition[13] = new uint[] { 839918851U, 1412581157U, 620975154U, 1193637460U };
            Addition12_NCUSTTOK1.addition[14] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition12_NCUSTTOK1.addition[15] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
        }

        /// <summary>
        /// Valid reads use a row from 0 to 15 and a column from 0 to 3; anything else throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
