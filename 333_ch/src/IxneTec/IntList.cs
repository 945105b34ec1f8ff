/*
 * A growable int list: values sit in an array that starts at 16 slots and doubles when full, Add
 * returns the index where it stored the value, and ToArray copies out just the used prefix.
 */
using System;

namespace IxneTec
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
                int[] c = new int[count * 2];
                Array.Copy(items, 0, c, 0, count);
                items = c;
            }
            items[count] = value;
            // The post-increment returns the slot just filled, so the first Add returns 0.
            return count++;
        }

        public int[] ToArray()
        {
            int[] c = new int[count];
            Array.Copy(items, 0, c, 0, count);
            return c;
        }
    }
}
