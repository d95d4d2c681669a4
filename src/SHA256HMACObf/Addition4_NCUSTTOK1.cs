/*
 * Sets up a fixed table of sixteen rows of four unsigned 32-bit values in a static constructor and
 * publishes it as a public static field. The runtime completes the constructor before the class is
 * first accessed, so readers always get a fully built table. No method here reads it.
 */
namespace SHA256HMACObf
{
    public class Addition4_NCUSTTOK1
    {
        static Addition4_NCUSTTOK1()
        {
            // The rows are independent four-element arrays. Row indices 0 to 15 and element
            // indices 0 to 3 are valid, and others throw IndexOutOfRangeException.
            Addition4_NCUSTTOK1.addition = new uint[16][];
            Addition4_NCUSTTOK1.addition[0] = new uint[] { 1980785927U, 271714081U, 1694979190U, 119633424U };
            Addition4_NCUSTTOK1.addition[1] = new uint[] { 625422932U, 52760626U, 1417028935U, 844366629U };
            Addition4_NCUSTTOK1.addition[2] = new uint[] { 1197560950U, 1627616784U, 1980778337U, 271737091U };
            Addition4_NCUSTTOK1.addition[3] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition4_NCUSTTOK1.addition[4] = new uint[] { 1164400240U, 1728147474U, 1450206977U, 1880228131U };
            Addition4_NCUSTTOK1.addition[5] = new uint[] { 810689349U, 1383351655U, 19083346U, 591745652U };
            Addition4_NCUSTTOK1.addition[6] = new uint[] { 1446274885U, 873612579U, 1159943732U, 587281426U };
            Addition4_NCUSTTOK1.addition[7] = new uint[] { 873603841U, 1446266147U, 1159934994U, 1732597300U };
            Addition4_NCUSTTOK1.addition[8] = new uint[] { 1694987792U, 119607346U, 1417045255U, 1980761889U };
            Addition4_NCUSTTOK1.addition[9] = new uint[] { 1980778337U, 271737091U, 1197560950U, 1627616784U };
            Addition4_NCUSTTOK1.addition[10] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition4_NCUSTTOK1.addition[11] = new uint[] { 1985242435U, 1412580129U, 1698911282U, 1126248976U };
            // Row 2 reversed, while row 9 is row 2 with its halves swapped. Rows 10 and 11 are
            // likewise reverses of each other. No two rows are equal.
            Addition4_NCUSTTOK1.addition[12] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
            Addition4_NCUSTTOK1.addition[13] = new uint[] { 1130714230U, 558051924U, 844383077U, 271720771U };
            Addition4_NCUSTTOK1.addition[14] = new uint[] { 844375367U, 271713061U, 625431670U, 52769364U };
            Addition4_NCUSTTOK1.addition[15] = new uint[] { 309330279U, 1884710725U, 587272816U, 23556182U };
        }
        
        public static uint[][] addition;
    }
}
