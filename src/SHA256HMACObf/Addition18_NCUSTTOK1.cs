/*
 * Holds one fixed 16-by-4 uint table that the static constructor fills once, before code first
 * reads addition. Thirteen distinct rows occur, because rows 1 and 2, rows 3 and 8, and rows 10
 * and 13 each hold equal values, while every other row is unique within the table.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition18_NCUSTTOK1 {
        /// <summary>
        /// Equal rows are still created as separate arrays, so one row can be edited through
        /// addition without affecting its twin.
        /// </summary>
        static Addition18_NCUSTTOK1() {
            Addition18_NCUSTTOK1.addition = new uint[16][];
            Addition18_NCUSTTOK1.addition[0] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition18_NCUSTTOK1.addition[1] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
            Addition18_NCUSTTOK1.addition[2] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
            Addition18_NCUSTTOK1.addition[3] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition18_NCUSTTOK1.addition[4] = new uint[] { 1627590706U, 1197569552U, 1980784899U, 1417037665U };
            Addition18_NCUSTTOK1.addition[5] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
            Addition18_NCUSTTOK1.addition[6] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition18_NCUSTTOK1.addition[7] = new uint[] { 52760626U, 625422932U, 844366629U, 1417028935U };
            Addition18_NCUSTTOK1.addition[8] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition18_NCUSTTOK1.addition[9] = new uint[] { 1947625217U, 372244771U, 1164407830U, 1728124464U };
            Addition18_NCUSTTOK1.addition[10] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition18_NCUSTTOK1.addition[11] = new uint[] { 587289136U, 1159951442U, 1378895139U, 1951557445U };
            Addition18_NCUSTTOK1.addition[12] = new uint[] { 19083346U, 591745652U, 810689349U, 1383351655U };
            Addition18_NCUSTTOK1.addition[13] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition18_NCUSTTOK1.addition[14] = new uint[] { 56701456U, 1632047222U, 276169569U, 1985241415U };
            Addition18_NCUSTTOK1.addition[15] = new uint[] { 844375367U, 271713061U, 625431670U, 52769364U };
        }

        /// <summary>
        /// The field holds null until the static constructor sets it, and the runtime runs that
        /// constructor before the first access, so the first read already sees the filled table.
        /// Indices outside 0 to 15 or 0 to 3 throw IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
