/*
 * Growable int list: Add appends, doubling the backing array when full, and ToArray copies out
 * exactly the used elements.
 */
using System;

namespace ObvaFen.Plot.Winform
{
    internal class IntList
    {
        private int[] items;
        private int count;

        public int Count
        {
            get
            {
                return count;
            }
        }

        /// <summary>
        /// Reads the backing array directly, so an index from Count up to capacity returns 0
        /// instead of throwing.
        /// </summary>
        public int this[int index]
        {
            get
            {
                return items[index];
            }
        }

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                // Count equals capacity here, at least 16, so 16 grows to 32, then 64.
                int[] grown = new int[count * 2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;
            // Returns the new item's index, then increments count.
            return count++;
        }

        public int[] ToArray()
        {
            int[] result = new int[count];
            Array.Copy(items, 0, result, 0, count);
            return result;
        }
    }
}
