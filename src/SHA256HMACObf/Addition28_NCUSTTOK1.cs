/*
 * Holds one constant table of uint values for other code to index, with no methods of its own. The
 * static constructor fills it once, and nothing in this class writes to it afterwards.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition28_NCUSTTOK1 {
        /// <summary>
        /// Runs once before the field's first read, and other threads block until it completes.
        /// Readers therefore never meet a row that is still null.
        /// </summary>
        static Addition28_NCUSTTOK1() {
            // The outer array begins with 16 null entries, each replaced below by its own new
            // four-element array. An entry left null would make indexing that row throw
            // NullReferenceException.
            Addition28_NCUSTTOK1.addition = new uint[16][];
            Addition28_NCUSTTOK1.addition[0] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition28_NCUSTTOK1.addition[1] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition28_NCUSTTOK1.addition[2] = new uint[] { 305398051U, 878060357U, 591729204U, 1164391510U };
            Addition28_NCUSTTOK1.addition[3] = new uint[] { 1632047222U, 56701456U, 1985241415U, 276169569U };
            Addition28_NCUSTTOK1.addition[4] = new uint[] { 1193628722U, 620966416U, 1985234725U, 1412572419U };
            Addition28_NCUSTTOK1.addition[5] = new uint[] { 1698911282U, 1126248976U, 1985242435U, 1412580129U };
            Addition28_NCUSTTOK1.addition[6] = new uint[] { 1728148502U, 19076656U, 1947616615U, 372270849U };
            Addition28_NCUSTTOK1.addition[7] = new uint[] { 558043186U, 1130705492U, 844374339U, 1417036645U };
            Addition28_NCUSTTOK1.addition[8] = new uint[] { 1446266147U, 873603841U, 1732597300U, 1159934994U };
            Addition28_NCUSTTOK1.addition[9] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition28_NCUSTTOK1.addition[10] = new uint[] { 52760626U, 625422932U, 844366629U, 1417028935U };
            Addition28_NCUSTTOK1.addition[11] = new uint[] { 839918851U, 1412581157U, 620975154U, 1193637460U };
            Addition28_NCUSTTOK1.addition[12] = new uint[] { 1951548707U, 1378886401U, 1732605010U, 1159942704U };
            Addition28_NCUSTTOK1.addition[13] = new uint[] { 1159943732U, 587281426U, 1446274885U, 873612579U };
            Addition28_NCUSTTOK1.addition[14] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition28_NCUSTTOK1.addition[15] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
        }

        /// <summary>
        /// Row indexes must be 0 to 15 and column indexes 0 to 3; others throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
