/*
 * Holds a fixed table of uint constants, read by index from outside, with no behavior of its own.
 * The static constructor writes the values once, and nothing in this class changes them
 * afterwards.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition25_NCUSTTOK1 {
        /// <summary>
        /// Executed once, before the first access to the field, while other threads wait. A reader
        /// therefore always sees a fully built table, never a partly filled one.
        /// </summary>
        static Addition25_NCUSTTOK1() {
            // The jagged array is created with 16 null rows. Each row is assigned its own new
            // array below, so rows that share values do not share storage.
            Addition25_NCUSTTOK1.addition = new uint[16][];
            Addition25_NCUSTTOK1.addition[0] = new uint[] { 271714081U, 1980785927U, 119633424U, 1694979190U };
            Addition25_NCUSTTOK1.addition[1] = new uint[] { 1159951442U, 587289136U, 1951557445U, 1378895139U };
            Addition25_NCUSTTOK1.addition[2] = new uint[] { 19083346U, 591745652U, 810689349U, 1383351655U };
            Addition25_NCUSTTOK1.addition[3] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition25_NCUSTTOK1.addition[4] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition25_NCUSTTOK1.addition[5] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            Addition25_NCUSTTOK1.addition[6] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition25_NCUSTTOK1.addition[7] = new uint[] { 271720771U, 844383077U, 558051924U, 1130714230U };
            Addition25_NCUSTTOK1.addition[8] = new uint[] { 1450206977U, 1880228131U, 1164400240U, 1728147474U };
            Addition25_NCUSTTOK1.addition[9] = new uint[] { 1728148502U, 19076656U, 1947616615U, 372270849U };
            Addition25_NCUSTTOK1.addition[10] = new uint[] { 1130705492U, 558043186U, 1417036645U, 844374339U };
            Addition25_NCUSTTOK1.addition[11] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition25_NCUSTTOK1.addition[12] = new uint[] { 1378886401U, 1951548707U, 1159942704U, 1732605010U };
            Addition25_NCUSTTOK1.addition[13] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition25_NCUSTTOK1.addition[14] = new uint[] { 1412581157U, 839918851U, 1193637460U, 620975154U };
            Addition25_NCUSTTOK1.addition[15] = new uint[] { 1698911282U, 1126248976U, 1985242435U, 1412580129U };
        }

        /// <summary>
        /// Indexing outside rows 0 to 15 or columns 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
