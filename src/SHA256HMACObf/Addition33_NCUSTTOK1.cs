/*
 * Sets up a fixed table of sixteen rows of four unsigned 32-bit numbers inside a static
 * constructor and exposes it as a public static field. Because the runtime finishes that
 * constructor before the class is first used, readers never observe an unfilled row. The class
 * itself never reads or rewrites the data.
 */
namespace SHA256HMACObf
{
    public class Addition33_NCUSTTOK1
    {
        static Addition33_NCUSTTOK1()
        {
            // Rows are allocated one by one as four-element arrays. Valid indices are 0 to 15 for
            // the row and 0 to 3 inside it, and anything else throws IndexOutOfRangeException.
            Addition33_NCUSTTOK1.addition = new uint[16][];
            Addition33_NCUSTTOK1.addition[0] = new uint[] { 1417036645U, 844374339U, 1130705492U, 558043186U };
            Addition33_NCUSTTOK1.addition[1] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            Addition33_NCUSTTOK1.addition[2] = new uint[] { 625431670U, 52769364U, 844375367U, 271713061U };
            Addition33_NCUSTTOK1.addition[3] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition33_NCUSTTOK1.addition[4] = new uint[] { 1880228131U, 1450206977U, 1728147474U, 1164400240U };
            Addition33_NCUSTTOK1.addition[5] = new uint[] { 1728148502U, 19076656U, 1947616615U, 372270849U };
            Addition33_NCUSTTOK1.addition[6] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            // Rows 6 and 7 are equal, as are rows 0 and 13, rows 1 and 9, and rows 12 and 14. Each
            // of these rows is still its own array.
            Addition33_NCUSTTOK1.addition[7] = new uint[] { 587281426U, 1159943732U, 873612579U, 1446274885U };
            Addition33_NCUSTTOK1.addition[8] = new uint[] { 1694987792U, 119607346U, 1417045255U, 1980761889U };
            Addition33_NCUSTTOK1.addition[9] = new uint[] { 1197569552U, 1627590706U, 1417037665U, 1980784899U };
            Addition33_NCUSTTOK1.addition[10] = new uint[] { 1698911282U, 1126248976U, 1985242435U, 1412580129U };
            Addition33_NCUSTTOK1.addition[11] = new uint[] { 554119696U, 124063862U, 276177159U, 1985218405U };
            Addition33_NCUSTTOK1.addition[12] = new uint[] { 1627616784U, 1197560950U, 271737091U, 1980778337U };
            Addition33_NCUSTTOK1.addition[13] = new uint[] { 1417036645U, 844374339U, 1130705492U, 558043186U };
            Addition33_NCUSTTOK1.addition[14] = new uint[] { 1627616784U, 1197560950U, 271737091U, 1980778337U };
            Addition33_NCUSTTOK1.addition[15] = new uint[] { 1884684647U, 309338881U, 1732603990U, 23532144U };
        }
        
        public static uint[][] addition;
    }
}
