/*
 * Creates a constant sixteen-by-four table of unsigned 32-bit values in a static constructor and
 * exposes it through one public static field. The runtime finishes that constructor before the
 * class is first used, so the table is complete by the first read. No code in the class uses the
 * table after that.
 */
namespace SHA256HMACObf
{
    public class Addition36_NCUSTTOK1
    {
        static Addition36_NCUSTTOK1()
        {
            // The sixteen slots are filled in order with four-element rows. Indices outside
            // addition[0..15][0..3] throw IndexOutOfRangeException.
            Addition36_NCUSTTOK1.addition = new uint[16][];
            Addition36_NCUSTTOK1.addition[0] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition36_NCUSTTOK1.addition[1] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition36_NCUSTTOK1.addition[2] = new uint[] { 1698920020U, 1126257714U, 1412588867U, 839926561U };
            Addition36_NCUSTTOK1.addition[3] = new uint[] { 124089940U, 554111094U, 276170597U, 839917831U };
            Addition36_NCUSTTOK1.addition[4] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition36_NCUSTTOK1.addition[5] = new uint[] { 1694979190U, 119633424U, 1980785927U, 271714081U };
            Addition36_NCUSTTOK1.addition[6] = new uint[] { 839926561U, 1412588867U, 1126257714U, 1698920020U };
            Addition36_NCUSTTOK1.addition[7] = new uint[] { 1450198375U, 1880254209U, 1728140912U, 19099666U };
            // Holds the same values as row 0 but in a separate array. Row 6 is row 2 reversed, and
            // row 4 is row 3 with its halves swapped.
            Addition36_NCUSTTOK1.addition[8] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition36_NCUSTTOK1.addition[9] = new uint[] { 1417037665U, 1980784899U, 1197569552U, 1627590706U };
            Addition36_NCUSTTOK1.addition[10] = new uint[] { 591729204U, 1164391510U, 305398051U, 878060357U };
            Addition36_NCUSTTOK1.addition[11] = new uint[] { 1383342917U, 810680611U, 1164399220U, 591736914U };
            Addition36_NCUSTTOK1.addition[12] = new uint[] { 620975154U, 1193637460U, 839918851U, 1412581157U };
            Addition36_NCUSTTOK1.addition[13] = new uint[] { 276169569U, 1985241415U, 56701456U, 1632047222U };
            Addition36_NCUSTTOK1.addition[14] = new uint[] { 23539734U, 1732580980U, 806757121U, 376701287U };
            Addition36_NCUSTTOK1.addition[15] = new uint[] { 23556182U, 587272816U, 1884710725U, 309330279U };
        }
        
        public static uint[][] addition;
    }
}
