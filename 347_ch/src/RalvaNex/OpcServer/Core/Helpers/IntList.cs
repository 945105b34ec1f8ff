/*
 * Append-only int list over an array that starts at 16 slots and doubles when full; ToArray copies
 * just the first Count items.
 */
using System;
using RalvaNex.Common;

namespace RalvaNex.OpcServer.Core.Helpers
{
    internal class IntList
    {
        private int[] items;
        private int count;

        public int Count
        {
            get { return count; }
        }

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
                // Doubling keeps appends amortized constant time: the 17th Add grows 16 slots to
                // 32.
                int[] grown = new int[count * 2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;
            // Returns the new value's index, then increments count.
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
