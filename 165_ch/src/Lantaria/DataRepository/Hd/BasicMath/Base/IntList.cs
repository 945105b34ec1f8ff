/*
 * Growable list of ints: Add appends into an array that doubles its size when full, and ToArray
 * copies out only the filled part.
 */
using System;

namespace Lantaria.DataRepository.Hd.BasicMath.Base
{
    internal class IntList
    {
        private int[] items;
        private int count;

        public int Count
        {
            get
            {
                return this.count;
            }
        }

        public int this[int index] => items[index];

        public IntList()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                // Capacity doubles from 16, so it grows 16, 32, 64 and so on; only the count used
                // slots are copied across.
                int[] destinationArray = new int[count * 2];
                Array.Copy(items, 0, destinationArray, 0, count);
                items = destinationArray;
            }
            items[count] = value;
            // Returns the slot index just filled, then bumps count, so the first Add returns 0.
            return count++;
        }

        public int[] ToArray()
        {
            // Sized to count, not capacity, so unused slots are left out.
            int[] destinationArray = new int[count];
            Array.Copy(items, 0, destinationArray, 0, count);
            return destinationArray;
        }
    }
}
