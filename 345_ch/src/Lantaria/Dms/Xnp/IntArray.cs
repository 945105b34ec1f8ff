using System;

namespace Lantaria.Dms.Xnp
{
    /// <remarks>
    /// Generic Array of Integers
    /// </remarks>
    class IntArray
    {
        int[] items;
        int count;

        public IntArray()
        {
            items = new int[16];	// Start small
        }

        public int Length
        {
            get { return count; }
        }
        /// <summary>
        /// Reads the backing array directly, so an index at or past Length but under capacity
        /// returns a stale zero instead of throwing.
        /// </summary>
        public int this[int index]
        {
            get { return items[index]; }
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {			//  We've come to the end of the array, so double it.
                // Capacity 16 doubles to 32, 64 and so on; count is never zero here.
                int[] newarray = new int[count * 2];
                Array.Copy(items, 0, newarray, 0, count);
                items = newarray;
            }
            items[count] = value;
            // Returns the index the value was stored at, then advances the count.
            return count++;
        }

        public int[] ToArray()
        {
            int[] newarray = new int[count];
            Array.Copy(items, 0, newarray, 0, count);
            return newarray;
        }
    }
}
