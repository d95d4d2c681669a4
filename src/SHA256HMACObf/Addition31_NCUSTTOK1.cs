/*
 * Fills a sixteen-by-four table of unsigned 32-bit constants in a static constructor and publishes
 * it through a single public static field. The runtime runs that constructor once, before the
 * class is first used, so no reader can see a partly built table. Nothing in the class reads or
 * alters the rows later.
 */
namespace SHA256HMACObf
{
    public class Addition31_NCUSTTOK1
    {
        static Addition31_NCUSTTOK1()
        {
            // All sixteen row slots are allocated before any row is set. Row indices run from 0 to
            // 15 and positions within a row from 0 to 3, and any index outside those ranges throws
            // IndexOutOfRangeException.
            Addition31_NCUSTTOK1.addition = new uint[16][];
            Addition31_NCUSTTOK1.addition[0] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition31_NCUSTTOK1.addition[1] = new uint[] { 554111094U, 124089940U, 839917831U, 276170597U };
            Addition31_NCUSTTOK1.addition[2] = new uint[] { 1627616784U, 1197560950U, 271737091U, 1980778337U };
            // Repeats row 1 exactly, though as a distinct array. Row 12 holds the same four values
            // with its two halves swapped.
            Addition31_NCUSTTOK1.addition[3] = new uint[] { 554111094U, 124089940U, 839917831U, 276170597U };
            Addition31_NCUSTTOK1.addition[4] = new uint[] { 554119696U, 124063862U, 276177159U, 1985218405U };
            Addition31_NCUSTTOK1.addition[5] = new uint[] { 124063862U, 554119696U, 1985218405U, 276177159U };
            Addition31_NCUSTTOK1.addition[6] = new uint[] { 1951557445U, 1378895139U, 1159951442U, 587289136U };
            Addition31_NCUSTTOK1.addition[7] = new uint[] { 52769364U, 625431670U, 271713061U, 844375367U };
            Addition31_NCUSTTOK1.addition[8] = new uint[] { 1985242435U, 1412580129U, 1698911282U, 1126248976U };
            Addition31_NCUSTTOK1.addition[9] = new uint[] { 1378886401U, 1951548707U, 1159942704U, 1732605010U };
            Addition31_NCUSTTOK1.addition[10] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
            Addition31_NCUSTTOK1.addition[11] = new uint[] { 878069095U, 305406789U, 591737942U, 19075636U };
            Addition31_NCUSTTOK1.addition[12] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition31_NCUSTTOK1.addition[13] = new uint[] { 1732605010U, 1159942704U, 1951548707U, 1378886401U };
            Addition31_NCUSTTOK1.addition[14] = new uint[] { 806748519U, 376727365U, 587280406U, 23533172U };
            Addition31_NCUSTTOK1.addition[15] = new uint[] { 1412580129U, 1985242435U, 1126248976U, 1698911282U };
        }
        
        public static uint[][] addition;
    }
}
