/*
 * Creates a sixteen-row table of four unsigned 32-bit values per row in a static constructor and
 * exposes it as a public static field. The constructor completes before the class is first used,
 * so the first read of addition returns all rows. The class holds no code that uses the table
 * afterwards.
 */
namespace SHA256HMACObf
{
    public class Addition7_NCUSTTOK1
    {
        static Addition7_NCUSTTOK1()
        {
            // All sixteen rows are separate four-element arrays. Lookups outside
            // addition[0..15][0..3] throw IndexOutOfRangeException.
            Addition7_NCUSTTOK1.addition = new uint[16][];
            Addition7_NCUSTTOK1.addition[0] = new uint[] { 376701287U, 806757121U, 1732580980U, 23539734U };
            Addition7_NCUSTTOK1.addition[1] = new uint[] { 305398051U, 878060357U, 591729204U, 1164391510U };
            Addition7_NCUSTTOK1.addition[2] = new uint[] { 124089940U, 554111094U, 276170597U, 839917831U };
            Addition7_NCUSTTOK1.addition[3] = new uint[] { 1164400240U, 1728147474U, 1450206977U, 1880228131U };
            Addition7_NCUSTTOK1.addition[4] = new uint[] { 1450206977U, 1880228131U, 1164400240U, 1728147474U };
            Addition7_NCUSTTOK1.addition[5] = new uint[] { 1728148502U, 19076656U, 1947616615U, 372270849U };
            Addition7_NCUSTTOK1.addition[6] = new uint[] { 1417028935U, 844366629U, 625422932U, 52760626U };
            Addition7_NCUSTTOK1.addition[7] = new uint[] { 1951548707U, 1378886401U, 1732605010U, 1159942704U };
            Addition7_NCUSTTOK1.addition[8] = new uint[] { 1417037665U, 1980784899U, 1197569552U, 1627590706U };
            Addition7_NCUSTTOK1.addition[9] = new uint[] { 591729204U, 1164391510U, 305398051U, 878060357U };
            Addition7_NCUSTTOK1.addition[10] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition7_NCUSTTOK1.addition[11] = new uint[] { 1732597300U, 1159934994U, 1446266147U, 873603841U };
            // Row 11 reversed. Row 10 is row 9 reversed, and row 4 is row 3 with its halves
            // swapped. No two rows in the table are equal.
            Addition7_NCUSTTOK1.addition[12] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition7_NCUSTTOK1.addition[13] = new uint[] { 839918851U, 1412581157U, 620975154U, 1193637460U };
            Addition7_NCUSTTOK1.addition[14] = new uint[] { 1450198375U, 1880254209U, 1728140912U, 19099666U };
            Addition7_NCUSTTOK1.addition[15] = new uint[] { 1193628722U, 620966416U, 1985234725U, 1412572419U };
        }
        
        public static uint[][] addition;
    }
}
