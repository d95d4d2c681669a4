/*
 * Fills a sixteen-by-four table of unsigned 32-bit constants inside a static constructor and
 * exposes it as a public static field. The constructor runs once, ahead of the first use of the
 * class, so the table is complete whenever addition is read. The class does nothing else with it.
 */
namespace SHA256HMACObf
{
    public class Addition5_NCUSTTOK1
    {
        static Addition5_NCUSTTOK1()
        {
            // Sixteen outer slots each receive a four-element row. Any index outside
            // addition[0..15][0..3] throws IndexOutOfRangeException.
            Addition5_NCUSTTOK1.addition = new uint[16][];
            Addition5_NCUSTTOK1.addition[0] = new uint[] { 1947625217U, 372244771U, 1164407830U, 1728124464U };
            Addition5_NCUSTTOK1.addition[1] = new uint[] { 1694979190U, 119633424U, 1980785927U, 271714081U };
            Addition5_NCUSTTOK1.addition[2] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
            Addition5_NCUSTTOK1.addition[3] = new uint[] { 1417045255U, 1980761889U, 1694987792U, 119607346U };
            Addition5_NCUSTTOK1.addition[4] = new uint[] { 1450206977U, 1880228131U, 1164400240U, 1728147474U };
            Addition5_NCUSTTOK1.addition[5] = new uint[] { 591736914U, 1164399220U, 810680611U, 1383342917U };
            Addition5_NCUSTTOK1.addition[6] = new uint[] { 1951548707U, 1378886401U, 1732605010U, 1159942704U };
            Addition5_NCUSTTOK1.addition[7] = new uint[] { 372270849U, 1947616615U, 19076656U, 1728148502U };
            Addition5_NCUSTTOK1.addition[8] = new uint[] { 1947625217U, 372244771U, 1164407830U, 1728124464U };
            Addition5_NCUSTTOK1.addition[9] = new uint[] { 1728140912U, 19099666U, 1450198375U, 1880254209U };
            Addition5_NCUSTTOK1.addition[10] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition5_NCUSTTOK1.addition[11] = new uint[] { 1880254209U, 1450198375U, 19099666U, 1728140912U };
            Addition5_NCUSTTOK1.addition[12] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            // The third copy of row 0's values, after row 8. Rows 2 and 14 are also equal. Each
            // copy is a separate array, so editing one leaves the others unchanged.
            Addition5_NCUSTTOK1.addition[13] = new uint[] { 1947625217U, 372244771U, 1164407830U, 1728124464U };
            Addition5_NCUSTTOK1.addition[14] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
            Addition5_NCUSTTOK1.addition[15] = new uint[] { 806748519U, 376727365U, 587280406U, 23533172U };
        }
        
        public static uint[][] addition;
    }
}
