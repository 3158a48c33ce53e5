/*
 * Small shared helpers: a static stopwatch, a fixed-width array printer and a comparer for integer
 * sets.
 */
using System;
using System.Collections.Generic;

namespace AdjacencyAnalysisModule
{
    class AnalysisComponentHelper
    {
        public const bool DEBUG = false;

        /// <summary>
        /// A single static start time, so calling StartRuntimeTimer again before EndRuntimeTimer
        /// restarts the measurement.
        /// </summary>
        private static DateTime startTime;

        public static void StartRuntimeTimer()
        {
            startTime = DateTime.Now;
        }

        public static string EndRuntimeTimer()
        {
            TimeSpan ts = DateTime.Now - startTime;
            return string.Format("{0:0.00} ms", ts.TotalMilliseconds);
        }

        /// <summary>
        /// Each entry gets width 2 plus a space: {-1, 3} gives "-1  3 "; wider numbers simply widen
        /// their slot.
        /// </summary>
        public static string WriteArray(short[] array)
        {
            string ret="";
            for (int i = 0; i < array.Length; i++)
            {
                ret += string.Format("{0,2} ",array[i]);
            }
            return ret;
        }

        /// <summary>
        /// This is because HashSet<int>.Equals doesn't override Object.Equals
        /// </summary>
        public class HashSetEqualityComparer : IEqualityComparer<HashSet<int>>
        {
            public bool Equals(HashSet<int> x, HashSet<int> y)
            {
                return x.SetEquals(y);
            }

            public int GetHashCode(HashSet<int> obj)
            {
                // XOR ignores order, so sets equal under SetEquals always hash alike; {1, 2} and
                // {2, 1} both give 3.
                int hash = 0;
                foreach (int item in obj)
                {
                    hash ^= item.GetHashCode();
                }
                return hash;
            }
        }
    }
}
