// Stand-in for SabteAhvalLibrary, the civil registry's library, which no package registry serves.
// ValidateNIN checks the check digit of a 10-digit national code (the registry's published rule).
namespace SabteAhvalLibrary
{
    public static class SabteAhval
    {
        /// <summary>
        /// The first nine digits are weighted 10 down to 2; with r the sum modulo 11, the tenth
        /// digit must be r when r is below 2, and 11 - r otherwise.
        /// </summary>
        public static bool ValidateNIN(string nin)
        {
            if (nin == null || nin.Length != 10) return false;
            int sum = 0;
            for (int i = 0; i < 10; i++)
            {
                if (nin[i] < '0' || nin[i] > '9') return false;
                if (i < 9) sum += (nin[i] - '0') * (10 - i);
            }
            int r = sum % 11;
            return nin[9] - '0' == (r < 2 ? r : 11 - r);
        }
    }
}
