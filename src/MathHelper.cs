namespace AdjacencyAnalysisModule
{
    class MathHelper
    {
        /// <summary>
        /// Visszaadja az m és n számok legkisebb közös többszörösét.
        /// </summary>
        public static short LKKT(short m, short n)
        {
            // Least common multiple found by stepping the smaller of two running multiples until
            // they meet, e.g. m=4, n=6 gives 4,8,12 against 6,12, so 12. Inputs must be positive;
            // a zero or negative value makes the loop never end, and a result past short range
            // wraps.
            short KKT = m;
            short k = n;

            while (KKT != k)
            {
                if (KKT < k)
                     KKT += m;
                else if (KKT > k)
                    k += n;
            };

            return KKT;
        }
    }
}
