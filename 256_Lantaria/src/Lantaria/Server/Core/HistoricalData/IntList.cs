/*
 * Growable int list over an array that starts at 16 slots and doubles when full; ToArray copies
 * out only the used slots.
 */
using System;

namespace Lantaria.Server.Core.HistoricalData
{
    internal class IntList
    {
        private int[] items;

        private int count;

        public int Count => count;

        public int this[int index] => items[index];

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                int[] array = new int[count * 2];
                Array.Copy(items, 0, array, 0, count);
                items = array;
            }
            items[count] = value;
            // Returns the slot just filled, then increments, so the first Add gives 0 and the 17th
            // Add grows the array to 32.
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
