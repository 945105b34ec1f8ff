/*
 * Growable list of ints kept in an array that starts with 16 slots and doubles when full. Add
 * returns the index where the value was stored, and ToArray copies out only the filled slots.
 */
using ModbusPM;
using System;

namespace ModbusPM
{
    class IntList
    {
        int[] items;
        int count;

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
                // Doubling starts from 16, giving 32, then 64, and so on.
                int[] grown = new int[count * 2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;

            // The index is read before count advances, so the first Add returns 0.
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
