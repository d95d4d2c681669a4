/*
 * Provides a single fixed uint table for index lookups by other code, and the class carries no
 * methods. The static constructor fills the rows once, and nothing in this class alters them
 * afterwards.
 */
namespace SHA256HMACObf {
    /// <summary>
    /// One lookup table of the set: 16 rows of four uint values, read as addition[row][col].
    /// </summary>
    public class Addition27_NCUSTTOK1 {
        /// <summary>
        /// The type initializer runs a single time, before the field is first read, with other
        /// threads waiting. If it failed, each later use of the class would throw
        /// TypeInitializationException.
        /// </summary>
        static Addition27_NCUSTTOK1() {
            // The 16 slots are null until set below. Each gets a distinct array, so rows holding
            // equal values are still separate objects.
            Addition27_NCUSTTOK1.addition = new uint[16][];
            Addition27_NCUSTTOK1.addition[0] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition27_NCUSTTOK1.addition[1] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition27_NCUSTTOK1.addition[2] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition27_NCUSTTOK1.addition[3] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition27_NCUSTTOK1.addition[4] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition27_NCUSTTOK1.addition[5] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition27_NCUSTTOK1.addition[6] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition27_NCUSTTOK1.addition[7] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition27_NCUSTTOK1.addition[8] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition27_NCUSTTOK1.addition[9] = new uint[] { 23533172U, 587280406U, 376727365U, 806748519U };
            Addition27_NCUSTTOK1.addition[10] = new uint[] { 625422932U, 52760626U, 1417028935U, 844366629U };
            Addition27_NCUSTTOK1.addition[11] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition27_NCUSTTOK1.addition[12] = new uint[] { 554119696U, 124063862U, 276177159U, 1985218405U };
            Addition27_NCUSTTOK1.addition[13] = new uint[] { 806757121U, 376701287U, 23539734U, 1732580980U };
            Addition27_NCUSTTOK1.addition[14] = new uint[] { 23533172U, 587280406U, 376727365U, 806748519U };
            Addition27_NCUSTTOK1.addition[15] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
        }

        /// <summary>
        /// A row outside 0 to 15 or a column outside 0 to 3 throws IndexOutOfRangeException.
        /// </summary>
        public static uint[][] addition;
    }
}
