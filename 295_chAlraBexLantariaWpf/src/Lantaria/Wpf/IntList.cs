/*
 * Stores ints in an array that doubles in size when full, appends in order, and offers indexed
 * reads and a copy trimmed to the count.
 */
using System;

namespace Lantaria.Wpf
{
    internal class IntList
    {
        private int[] items;
        private int count;
        public int Count
        {
            get { return count; }
        }
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get { return items[index]; }
        }
        public IntList()
        {
            items = new int[16];
        }
        public int Add(int value)
        {
            if (count == items.Length)
            {
                // Capacity grows from 16 to 32, then to 64, and so on; the existing values are
                // copied over before the new one is stored.
                var grown = new int[count * 2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;
            // Returns the new value's index, then advances the count.
            return count++;
        }
        public int[] ToArray()
        {
            var result = new int[count];
            Array.Copy(items, 0, result, 0, count);
            return result;
        }
    }
}
