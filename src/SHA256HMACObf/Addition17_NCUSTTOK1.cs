/*
 * Holds one fixed 16-by-4 uint table, built by the static constructor once, before addition is
 * first read. Only four distinct rows occur. One fills seven rows: 0, 1, 2, 5, 10, 13 and 15. A
 * second fills five rows: 3, 4, 7, 8 and 14. A third fills rows 6, 11 and 12, and a fourth appears
 * only in row 9.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition17_NCUSTTOK1 {
        /// <summary>
        /// The 16 rows are 16 separate arrays even where values repeat, so a change to one row is
        /// not shared with the others.
        /// </summary>
        static Addition17_NCUSTTOK1() {
            Addition17_NCUSTTOK1.addition = new uint[16][];
            Addition17_NCUSTTOK1.addition[0] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition17_NCUSTTOK1.addition[1] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition17_NCUSTTOK1.addition[2] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition17_NCUSTTOK1.addition[3] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition17_NCUSTTOK1.addition[4] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition17_NCUSTTOK1.addition[5] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition17_NCUSTTOK1.addition[6] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition17_NCUSTTOK1.addition[7] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition17_NCUSTTOK1.addition[8] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition17_NCUSTTOK1.addition[9] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition17_NCUSTTOK1.addition[10] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition17_NCUSTTOK1.addition[11] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition17_NCUSTTOK1.addition[12] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition17_NCUSTTOK1.addition[13] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition17_NCUSTTOK1.addition[14] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition17_NCUSTTOK1.addition[15] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
        }

        /// <summary>
        /// Row indices run from 0 to 15 and column indices from 0 to 3; others throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
