/*
 * Keeps a fixed uint table that other code reads by row and column, and nothing more. The static
 * constructor fills every row once, and nothing in this class changes the values afterwards.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition29_NCUSTTOK1 {
        /// <summary>
        /// The runtime performs this once, before the field is first accessed, holding other
        /// threads until it ends. An exception here would surface as TypeInitializationException on
        /// each later use.
        /// </summary>
        static Addition29_NCUSTTOK1() {
            // Sixteen row slots start out null. Each is given a separate array below, so rows with
            // equal contents do not share storage.
            Addition29_NCUSTTOK1.addition = new uint[16][];
            Addition29_NCUSTTOK1.addition[0] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition29_NCUSTTOK1.addition[1] = new uint[] { 554119696U, 124063862U, 276177159U, 1985218405U };
            Addition29_NCUSTTOK1.addition[2] = new uint[] { 305398051U, 878060357U, 591729204U, 1164391510U };
            Addition29_NCUSTTOK1.addition[3] = new uint[] { 1632047222U, 56701456U, 1985241415U, 276169569U };
            Addition29_NCUSTTOK1.addition[4] = new uint[] { 1193628722U, 620966416U, 1985234725U, 1412572419U };
            Addition29_NCUSTTOK1.addition[5] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition29_NCUSTTOK1.addition[6] = new uint[] { 19076656U, 1728148502U, 372270849U, 1947616615U };
            Addition29_NCUSTTOK1.addition[7] = new uint[] { 271720771U, 844383077U, 558051924U, 1130714230U };
            Addition29_NCUSTTOK1.addition[8] = new uint[] { 1446266147U, 873603841U, 1732597300U, 1159934994U };
            Addition29_NCUSTTOK1.addition[9] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition29_NCUSTTOK1.addition[10] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition29_NCUSTTOK1.addition[11] = new uint[] { 1193628722U, 620966416U, 1985234725U, 1412572419U };
            Addition29_NCUSTTOK1.addition[12] = new uint[] { 1378886401U, 1951548707U, 1159942704U, 1732605010U };
            Addition29_NCUSTTOK1.addition[13] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition29_NCUSTTOK1.addition[14] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition29_NCUSTTOK1.addition[15] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
        }

        /// <summary>
        /// Any row outside 0 to 15, or column outside 0 to 3, throws IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
