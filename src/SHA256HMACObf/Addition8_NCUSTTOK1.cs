/*
 * Populates a fixed sixteen-by-four table of unsigned 32-bit values in a static constructor and
 * publishes it as a public static field. The runtime runs the constructor once, before the class
 * is first touched, so readers never see a partial table. Nothing in the class reads or changes it
 * afterwards.
 */
namespace SHA256HMACObf
{
    public class Addition8_NCUSTTOK1
    {
        static Addition8_NCUSTTOK1()
        {
            // The sixteen row slots are each filled with a four-element array. Indices outside 0
            // to 15 and 0 to 3 throw IndexOutOfRangeException.
            Addition8_NCUSTTOK1.addition = new uint[16][];
            Addition8_NCUSTTOK1.addition[0] = new uint[] { 1412580129U, 1985242435U, 1126248976U, 1698911282U };
            Addition8_NCUSTTOK1.addition[1] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
            Addition8_NCUSTTOK1.addition[2] = new uint[] { 23533172U, 587280406U, 376727365U, 806748519U };
            Addition8_NCUSTTOK1.addition[3] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            // Equal to row 3 but held in a separate array. Row 10 is row 0 with its halves
            // swapped, and row 9 is row 1 with adjacent pairs swapped.
            Addition8_NCUSTTOK1.addition[4] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
            Addition8_NCUSTTOK1.addition[5] = new uint[] { 1164407830U, 1728124464U, 1947625217U, 372244771U };
            Addition8_NCUSTTOK1.addition[6] = new uint[] { 276177159U, 1985218405U, 554119696U, 124063862U };
            Addition8_NCUSTTOK1.addition[7] = new uint[] { 591729204U, 1164391510U, 305398051U, 878060357U };
            Addition8_NCUSTTOK1.addition[8] = new uint[] { 1450206977U, 1880228131U, 1164400240U, 1728147474U };
            Addition8_NCUSTTOK1.addition[9] = new uint[] { 1980778337U, 271737091U, 1197560950U, 1627616784U };
            Addition8_NCUSTTOK1.addition[10] = new uint[] { 1126248976U, 1698911282U, 1412580129U, 1985242435U };
            Addition8_NCUSTTOK1.addition[11] = new uint[] { 271714081U, 1980785927U, 119633424U, 1694979190U };
            Addition8_NCUSTTOK1.addition[12] = new uint[] { 1193628722U, 620966416U, 1985234725U, 1412572419U };
            Addition8_NCUSTTOK1.addition[13] = new uint[] { 1159943732U, 587281426U, 1446274885U, 873612579U };
            Addition8_NCUSTTOK1.addition[14] = new uint[] { 844375367U, 271713061U, 625431670U, 52769364U };
            Addition8_NCUSTTOK1.addition[15] = new uint[] { 119633424U, 1694979190U, 271714081U, 1980785927U };
        }
        
        public static uint[][] addition;
    }
}
