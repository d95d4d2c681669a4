/*
 * Builds a sixteen-row table of four unsigned 32-bit values each in a static constructor and
 * exposes it through a public static field. That constructor runs once, before the class is first
 * used, so the first read of addition sees every row filled. Nothing in the class reads or changes
 * the table later.
 */
namespace SHA256HMACObf {
    public class Addition3_NCUSTTOK1 {
        static Addition3_NCUSTTOK1() {
            // Each of the sixteen slots receives its own four-element array. Valid lookups are
            // addition[0..15][0..3], and anything else throws IndexOutOfRangeException.
            Addition3_NCUSTTOK1.addition = new uint[16][];
            Addition3_NCUSTTOK1.addition[0] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition3_NCUSTTOK1.addition[1] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition3_NCUSTTOK1.addition[2] = new uint[] { 1159934994U, 1732597300U, 873603841U, 1446266147U };
            Addition3_NCUSTTOK1.addition[3] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition3_NCUSTTOK1.addition[4] = new uint[] { 873612579U, 1446274885U, 587281426U, 1159943732U };
            Addition3_NCUSTTOK1.addition[5] = new uint[] { 1164407830U, 1728124464U, 1947625217U, 372244771U };
            Addition3_NCUSTTOK1.addition[6] = new uint[] { 23533172U, 587280406U, 376727365U, 806748519U };
            Addition3_NCUSTTOK1.addition[7] = new uint[] { 1951557445U, 1378895139U, 1159951442U, 587289136U };
            Addition3_NCUSTTOK1.addition[8] = new uint[] { 1417037665U, 1980784899U, 1197569552U, 1627590706U };
            // Holds row 1's values with each adjacent pair swapped, just as row 15 does for row 7.
            // No two rows here are equal.
            Addition3_NCUSTTOK1.addition[9] = new uint[] { 1728140912U, 19099666U, 1450198375U, 1880254209U };
            Addition3_NCUSTTOK1.addition[10] = new uint[] { 878069095U, 305406789U, 591737942U, 19075636U };
            Addition3_NCUSTTOK1.addition[11] = new uint[] { 558051924U, 1130714230U, 271720771U, 844383077U };
            Addition3_NCUSTTOK1.addition[12] = new uint[] { 554111094U, 124089940U, 839917831U, 276170597U };
            Addition3_NCUSTTOK1.addition[13] = new uint[] { 806757121U, 376701287U, 23539734U, 1732580980U };
            Addition3_NCUSTTOK1.addition[14] = new uint[] { 1698920020U, 1126257714U, 1412588867U, 839926561U };
            Addition3_NCUSTTOK1.addition[15] = new uint[] { 1378895139U, 1951557445U, 587289136U, 1159951442U };
        }
        public static uint[][] addition;
    }
}
