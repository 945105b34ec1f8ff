using System;
using System.Collections;

namespace Hydra.Lantaria.Modbus
{
    /// <spec>
    ///     Dynamic array of ints.
    /// 
    ///     Provides append and element retrieval similar to java ArrayList.
    /// </spec>
    internal class IntArrayList
    {
        private int[] array;
        private int count;

        /// <spec>
        ///     Creates an empty array with an interal size that should be large
        ///     enough for most uses.
        /// </spec>
        public IntArrayList()
        {
            array = new int[16];
        }

        /// <spec>
        ///     How many elements are in this array.
        /// </spec>
        public int Count
        {
            get
            {
                return count;
            }
        }

        /// <spec>
        ///     Index into array to fetch.  Throws if index is out of range.
        /// </spec>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                return array[index];
            }
        }

        /// <spec>
        ///     Save an element in the next available slot in our array.  Double the
        ///     array size if it's full.
        /// </spec>
        public int Add(int o)
        {
            if (count == array.Length)
            {
                // Capacity starts at 16 and only grows by doubling, so count is never zero here
                // and the new array is always larger, e.g. 16 to 32 to 64.
                int[] newArray = new int[count * 2];
                // Only the first count slots are copied, because slots past count were never
                // written.
                Array.Copy(array, 0, newArray, 0, count);

                array = newArray;
            }

            array[count]  = o;
            // Returns the slot index the value was stored in, then advances count, so the first
            // Add returns 0.
            return count++;
        }

        /// <spec>
        ///     Copy out a new array that's of a compact size for use when the caller
        ///     knows they won't be adding anything.
        /// </spec>
        public int[] ToArray()
        {
            // The result is sized to count, not capacity, and is a separate array, so later Adds
            // never change it.
            int[] returnArray = new int[count];
            Array.Copy(array, 0, returnArray, 0, count);

            return returnArray;
        }
    }
}
