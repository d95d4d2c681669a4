/*
 * Creates a constant table of sixteen rows, each with four unsigned 32-bit values, and makes it
 * reachable through one public static field. The static constructor completes before the class is
 * first accessed, so every row is already present when addition is first read. No code in the
 * class touches the table afterwards.
 */
namespace SHA256HMACObf
{
    public class Addition32_NCUSTTOK1
    {
        static Addition32_NCUSTTOK1()
        {
            // The outer array has sixteen slots and each row gets a four-element array. Lookups
            // therefore stay within addition[0..15][0..3], and any other index throws
            // IndexOutOfRangeException.
            Addition32_NCUSTTOK1.addition = new uint[16][];
            Addition32_NCUSTTOK1.addition[0] = new uint[] { 839917831U, 276170597U, 554111094U, 124089940U };
            Addition32_NCUSTTOK1.addition[1] = new uint[] { 271713061U, 844375367U, 52769364U, 625431670U };
            Addition32_NCUSTTOK1.addition[2] = new uint[] { 1980784899U, 1417037665U, 1627590706U, 1197569552U };
            Addition32_NCUSTTOK1.addition[3] = new uint[] { 1698911282U, 1126248976U, 1985242435U, 1412580129U };
            Addition32_NCUSTTOK1.addition[4] = new uint[] { 276177159U, 1985218405U, 554119696U, 124063862U };
            Addition32_NCUSTTOK1.addition[5] = new uint[] { 1159942704U, 1732605010U, 1378886401U, 1951548707U };
            Addition32_NCUSTTOK1.addition[6] = new uint[] { 305406789U, 878069095U, 19075636U, 591737942U };
            Addition32_NCUSTTOK1.addition[7] = new uint[] { 1164400240U, 1728147474U, 1450206977U, 1880228131U };
            // Holds row 4's values with each adjacent pair swapped. No two rows in this table are
            // equal.
            Addition32_NCUSTTOK1.addition[8] = new uint[] { 1985218405U, 276177159U, 124063862U, 554119696U };
            Addition32_NCUSTTOK1.addition[9] = new uint[] { 376701287U, 806757121U, 1732580980U, 23539734U };
            Addition32_NCUSTTOK1.addition[10] = new uint[] { 878060357U, 305398051U, 1164391510U, 591729204U };
            Addition32_NCUSTTOK1.addition[11] = new uint[] { 1698920020U, 1126257714U, 1412588867U, 839926561U };
            Addition32_NCUSTTOK1.addition[12] = new uint[] { 271737091U, 1980778337U, 1627616784U, 1197560950U };
            Addition32_NCUSTTOK1.addition[13] = new uint[] { 19099666U, 1728140912U, 1880254209U, 1450198375U };
            Addition32_NCUSTTOK1.addition[14] = new uint[] { 1417028935U, 844366629U, 625422932U, 52760626U };
            Addition32_NCUSTTOK1.addition[15] = new uint[] { 19075636U, 591737942U, 305406789U, 878069095U };
        }
        
        public static uint[][] addition;
    }
}
