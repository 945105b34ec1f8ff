using System;
namespace LantariaCommonV2.Security.Cryptography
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
        /// Reads the backing array directly, so an index from count up to capacity returns a stale
        /// slot without error.
        /// </summary>
        public int this[int index] => items[index];

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            // The list grows only when full, doubling capacity, so 16 slots become 32, then 64.
            if (count == items.Length)
            {
                int[] destinationArray = new int[count * 2];
                Array.Copy(items, 0, destinationArray, 0, count);
                items = destinationArray;
            }
            items[count] = value;
            // Returns the index the value was stored at, which is the count before this add; the
            // first add returns 0.
            return count++;
        }

        public int[] ToArray()
        {
            int[] array = new int[count];
            Array.Copy(items, 0, array, 0, count);
            return array;
        }
    }
}
