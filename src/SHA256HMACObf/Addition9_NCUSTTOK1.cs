/*
 * Fills a table of sixteen rows, each of four unsigned 32-bit values, in a static constructor and
 * exposes it through one public static field. That constructor runs once, before the class is
 * first used, so the table is fully assigned by the first read. The class never reads or modifies
 * the table itself.
 */
namespace SHA256HMACObf
{
    public class Addition9_NCUSTTOK1
    {
        static Addition9_NCUSTTOK1()
        {
            // Rows are independent four-element arrays. Valid lookups are addition[0..15][0..3],
            // and any other index throws IndexOutOfRangeException.
            Addition9_NCUSTTOK1.addition = new uint[16][];
            Addition9_NCUSTTOK1.addition[0] = new uint[] { 1412580129U, 1985242435U, 1126248976U, 1698911282U };
            Addition9_NCUSTTOK1.addition[1] = new uint[] { 52769364U, 625431670U, 271713061U, 844375367U };
            Addition9_NCUSTTOK1.addition[2] = new uint[] { 1417037665U, 1980784899U, 1197569552U, 1627590706U };
            Addition9_NCUSTTOK1.addition[3] = new uint[] { 839926561U, 1412588867U, 1126257714U, 1698920020U };
            Addition9_NCUSTTOK1.addition[4] = new uint[] { 1985218405U, 276177159U, 124063862U, 554119696U };
            Addition9_NCUSTTOK1.addition[5] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition9_NCUSTTOK1.addition[6] = new uint[] { 1880228131U, 1450206977U, 1728147474U, 1164400240U };
            // Same values as row 6, just as row 12 repeats row 1. Row 8 is row 0 with its two
            // halves swapped.
            Addition9_NCUSTTOK1.addition[7] = new uint[] { 1880228131U, 1450206977U, 1728147474U, 1164400240U };
            Addition9_NCUSTTOK1.addition[8] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition9_NCUSTTOK1.addition[9] = new uint[] { 587289136U, 1159951442U, 1378895139U, 1951557445U };
            Addition9_NCUSTTOK1.addition[10] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition9_NCUSTTOK1.addition[11] = new uint[] { 1698911282U, 1126248976U, 1985242435U, 1412580129U };
            Addition9_NCUSTTOK1.addition[12] = new uint[] { 52769364U, 625431670U, 271713061U, 844375367U };
            Addition9_NCUSTTOK1.addition[13] = new uint[] { 1450198375U, 1880254209U, 1728140912U, 19099666U };
            Addition9_NCUSTTOK1.addition[14] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            Addition9_NCUSTTOK1.addition[15] = new uint[] { 878069095U, 305406789U, 591737942U, 19075636U };
        }
        
        public static uint[][] addition;
    }
}
