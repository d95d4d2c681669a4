/*
 * Builds a constant table of sixteen rows of four unsigned 32-bit values in a static constructor
 * and makes it available through a public static field. The runtime runs that constructor once,
 * before the class is first used, so no read sees missing rows. Nothing here reads or rewrites the
 * table.
 */
namespace SHA256HMACObf
{
    public class Addition6_NCUSTTOK1
    {
        static Addition6_NCUSTTOK1()
        {
            // Each row is allocated as its own four-element array. Indices must stay within 0 to
            // 15 for rows and 0 to 3 for elements, or IndexOutOfRangeException is thrown.
            Addition6_NCUSTTOK1.addition = new uint[16][];
            Addition6_NCUSTTOK1.addition[0] = new uint[] { 376701287U, 806757121U, 1732580980U, 23539734U };
            Addition6_NCUSTTOK1.addition[1] = new uint[] { 1450198375U, 1880254209U, 1728140912U, 19099666U };
            Addition6_NCUSTTOK1.addition[2] = new uint[] { 1159934994U, 1732597300U, 873603841U, 1446266147U };
            Addition6_NCUSTTOK1.addition[3] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition6_NCUSTTOK1.addition[4] = new uint[] { 1884684647U, 309338881U, 1732603990U, 23532144U };
            Addition6_NCUSTTOK1.addition[5] = new uint[] { 1728148502U, 19076656U, 1947616615U, 372270849U };
            Addition6_NCUSTTOK1.addition[6] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition6_NCUSTTOK1.addition[7] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition6_NCUSTTOK1.addition[8] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            // Holds row 1's values with its halves swapped, and row 10 is row 1 reversed. Rows 0
            // and 13, rows 6 and 7, and rows 12 and 14 are equal pairs.
            Addition6_NCUSTTOK1.addition[9] = new uint[] { 1728140912U, 19099666U, 1450198375U, 1880254209U };
            Addition6_NCUSTTOK1.addition[10] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition6_NCUSTTOK1.addition[11] = new uint[] { 119633424U, 1694979190U, 271714081U, 1980785927U };
            Addition6_NCUSTTOK1.addition[12] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition6_NCUSTTOK1.addition[13] = new uint[] { 376701287U, 806757121U, 1732580980U, 23539734U };
            Addition6_NCUSTTOK1.addition[14] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition6_NCUSTTOK1.addition[15] = new uint[] { 1951548707U, 1378886401U, 1732605010U, 1159942704U };
        }
        
        public static uint[][] addition;
    }
}
