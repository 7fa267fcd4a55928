using System;

namespace BRARENEX.DAL.Core
{
    public static class HCUtility
    {
        private static readonly Random Random = new Random();

        /// <summary>A random number from min up to (not including) max; not for secrets.</summary>
        public static int RngRandomNoCrypto(int min, int max)
        {
            lock (Random)
                return Random.Next(min, max);
        }
    }
}
