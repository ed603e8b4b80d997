using System.Collections.Generic;

namespace Drarolia.Math
{
    /// <summary>
    /// Random picks for lucky pick and shuffles.
    /// </summary>
    public static class KRandom
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// count distinct numbers from min up to but not including max, in random order.
        /// </summary>
        public static List<int> GenerateRandom(int count, int min, int max)
        {
            int[] all = new int[max - min];
            for (int i = 0; i < all.Length; i++)
            {
                all[i] = min + i;
            }
            Shuffle(all);
            return new List<int>(all).GetRange(0, System.Math.Min(count, all.Length));
        }

        /// <summary>
        /// Shuffles the array in place.
        /// </summary>
        public static void Shuffle(int[] array)
        {
            for (int i = array.Length - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int t = array[i];
                array[i] = array[j];
                array[j] = t;
            }
        }
    }
}
