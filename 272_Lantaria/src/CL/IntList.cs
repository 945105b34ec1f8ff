/*
 * Keeps integers in an int array that starts with 16 slots and doubles when full. Add returns each
 * value's position, and ToArray copies out only the stored values.
 */
using System;

namespace CL
{

    internal class IntList
    {

        // This class implements a growable array of integers.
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
                // Doubling keeps growth cheap over many adds: the 17th value grows the capacity
                // from 16 to 32.
                int[] r = new int[count * 2];
                Array.Copy(items, 0, r, 0, count);
                items = r;
            }
            items[count] = value;
            return count++;
        }

        public int[] ToArray()
        {
            int[] r = new int[count];
            Array.Copy(items, 0, r, 0, count);
            return r;
        }
    }
}
