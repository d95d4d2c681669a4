/*
 * Populates a sixteen-row table of four unsigned 32-bit values per row in a static constructor and
 * publishes it through a public static field. The constructor runs once, ahead of the first use of
 * the class, so the first read of addition returns a complete table. Nothing here uses the table
 * afterwards.
 */
namespace SHA256HMACObf
{
    public class Addition34_NCUSTTOK1
    {
        static Addition34_NCUSTTOK1()
        {
            // Sixteen outer slots, each later given a four-element row. Indexing beyond
            // addition[15][3] in either dimension throws IndexOutOfRangeException.
            Addition34_NCUSTTOK1.addition = new uint[16][];
            Addition34_NCUSTTOK1.addition[0] = new uint[] { 587280406U, 23533172U, 806748519U, 376727365U };
            Addition34_NCUSTTOK1.addition[1] = new uint[] { 276170597U, 839917831U, 124089940U, 554111094U };
            Addition34_NCUSTTOK1.addition[2] = new uint[] { 1417037665U, 1980784899U, 1197569552U, 1627590706U };
            Addition34_NCUSTTOK1.addition[3] = new uint[] { 554111094U, 124089940U, 839917831U, 276170597U };
            Addition34_NCUSTTOK1.addition[4] = new uint[] { 1985242435U, 1412580129U, 1698911282U, 1126248976U };
            Addition34_NCUSTTOK1.addition[5] = new uint[] { 839926561U, 1412588867U, 1126257714U, 1698920020U };
            Addition34_NCUSTTOK1.addition[6] = new uint[] { 1951548707U, 1378886401U, 1732605010U, 1159942704U };
            Addition34_NCUSTTOK1.addition[7] = new uint[] { 52769364U, 625431670U, 271713061U, 844375367U };
            // Holds row 5's values with its two halves swapped. Likewise, row 3 is row 1 reversed,
            // and row 6 is row 14 reversed. All sixteen rows are distinct.
            Addition34_NCUSTTOK1.addition[8] = new uint[] { 1126257714U, 1698920020U, 839926561U, 1412588867U };
            Addition34_NCUSTTOK1.addition[9] = new uint[] { 1378886401U, 1951548707U, 1159942704U, 1732605010U };
            Addition34_NCUSTTOK1.addition[10] = new uint[] { 1417028935U, 844366629U, 625422932U, 52760626U };
            Addition34_NCUSTTOK1.addition[11] = new uint[] { 591737942U, 19075636U, 878069095U, 305406789U };
            Addition34_NCUSTTOK1.addition[12] = new uint[] { 1698920020U, 1126257714U, 1412588867U, 839926561U };
            Addition34_NCUSTTOK1.addition[13] = new uint[] { 23539734U, 1732580980U, 806757121U, 376701287U };
            Addition34_NCUSTTOK1.addition[14] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition34_NCUSTTOK1.addition[15] = new uint[] { 1985218405U, 276177159U, 124063862U, 554119696U };
        }
        
        public static uint[][] addition;
    }
}
