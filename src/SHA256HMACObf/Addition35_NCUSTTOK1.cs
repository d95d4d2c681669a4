/*
 * Fills a table of sixteen rows, each with four unsigned 32-bit values, in a static constructor
 * and exposes it as a public static field. The runtime runs the constructor once, before the class
 * is first touched, so a reader always finds all sixteen rows assigned. The class has no code that
 * reads or modifies them.
 */
namespace SHA256HMACObf
{
    public class Addition35_NCUSTTOK1
    {
        static Addition35_NCUSTTOK1()
        {
            // Every row is a separate four-element array. Lookups stay valid only for rows 0 to 15
            // and positions 0 to 3, and any other index throws IndexOutOfRangeException.
            Addition35_NCUSTTOK1.addition = new uint[16][];
            Addition35_NCUSTTOK1.addition[0] = new uint[] { 1164400240U, 1728147474U, 1450206977U, 1880228131U };
            Addition35_NCUSTTOK1.addition[1] = new uint[] { 587289136U, 1159951442U, 1378895139U, 1951557445U };
            Addition35_NCUSTTOK1.addition[2] = new uint[] { 1985242435U, 1412580129U, 1698911282U, 1126248976U };
            Addition35_NCUSTTOK1.addition[3] = new uint[] { 1985218405U, 276177159U, 124063862U, 554119696U };
            Addition35_NCUSTTOK1.addition[4] = new uint[] { 554119696U, 124063862U, 276177159U, 1985218405U };
            Addition35_NCUSTTOK1.addition[5] = new uint[] { 271720771U, 844383077U, 558051924U, 1130714230U };
            Addition35_NCUSTTOK1.addition[6] = new uint[] { 1126257714U, 1698920020U, 839926561U, 1412588867U };
            Addition35_NCUSTTOK1.addition[7] = new uint[] { 1450198375U, 1880254209U, 1728140912U, 19099666U };
            Addition35_NCUSTTOK1.addition[8] = new uint[] { 1880254209U, 1450198375U, 19099666U, 1728140912U };
            Addition35_NCUSTTOK1.addition[9] = new uint[] { 844366629U, 1417028935U, 52760626U, 625422932U };
            // Equal to row 8 but held in a separate array. Row 7 holds the same values with
            // adjacent pairs swapped, and row 4 is row 3 reversed.
            Addition35_NCUSTTOK1.addition[10] = new uint[] { 1880254209U, 1450198375U, 19099666U, 1728140912U };
            Addition35_NCUSTTOK1.addition[11] = new uint[] { 1383351655U, 810689349U, 591745652U, 19083346U };
            Addition35_NCUSTTOK1.addition[12] = new uint[] { 276193607U, 839910241U, 1632073300U, 56692854U };
            Addition35_NCUSTTOK1.addition[13] = new uint[] { 620975154U, 1193637460U, 839918851U, 1412581157U };
            Addition35_NCUSTTOK1.addition[14] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition35_NCUSTTOK1.addition[15] = new uint[] { 1159943732U, 587281426U, 1446274885U, 873612579U };
        }
        
        public static uint[][] addition;
    }
}
