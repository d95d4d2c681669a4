/*
 * Builds one constant table of sixteen rows, each of four unsigned 32-bit values, and exposes it
 * as a public static field. The static constructor runs once, before the class is first used, so
 * the first read of addition already sees every row filled. Nothing here reads or changes the
 * table afterwards.
 */
namespace SHA256HMACObf {
    public class Addition30_NCUSTTOK1 {
        static Addition30_NCUSTTOK1() {
            // Each row is its own array of length four, so valid lookups are
            // addition[0..15][0..3], and any other index throws IndexOutOfRangeException.
            Addition30_NCUSTTOK1.addition = new uint[16][];
            Addition30_NCUSTTOK1.addition[0] = new uint[] { 1880254209U, 1450198375U, 19099666U, 1728140912U };
            Addition30_NCUSTTOK1.addition[1] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition30_NCUSTTOK1.addition[2] = new uint[] { 1126257714U, 1698920020U, 839926561U, 1412588867U };
            Addition30_NCUSTTOK1.addition[3] = new uint[] { 1728147474U, 1164400240U, 1880228131U, 1450206977U };
            Addition30_NCUSTTOK1.addition[4] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
            Addition30_NCUSTTOK1.addition[5] = new uint[] { 305406789U, 878069095U, 19075636U, 591737942U };
            Addition30_NCUSTTOK1.addition[6] = new uint[] { 1412588867U, 839926561U, 1698920020U, 1126257714U };
            Addition30_NCUSTTOK1.addition[7] = new uint[] { 1417045255U, 1980761889U, 1694987792U, 119607346U };
            Addition30_NCUSTTOK1.addition[8] = new uint[] { 1884684647U, 309338881U, 1732603990U, 23532144U };
            Addition30_NCUSTTOK1.addition[9] = new uint[] { 1417036645U, 844374339U, 1130705492U, 558043186U };
            Addition30_NCUSTTOK1.addition[10] = new uint[] { 1884710725U, 309330279U, 23556182U, 587272816U };
            // Holds the same values as row 4 but in a separate array, so changing the elements of
            // one row leaves the other as it was.
            Addition30_NCUSTTOK1.addition[11] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
            Addition30_NCUSTTOK1.addition[12] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition30_NCUSTTOK1.addition[13] = new uint[] { 305406789U, 878069095U, 19075636U, 591737942U };
            Addition30_NCUSTTOK1.addition[14] = new uint[] { 1164400240U, 1728147474U, 1450206977U, 1880228131U };
            Addition30_NCUSTTOK1.addition[15] = new uint[] { 1130714230U, 558051924U, 844383077U, 271720771U };
        }
        public static uint[][] addition;
    }
}
