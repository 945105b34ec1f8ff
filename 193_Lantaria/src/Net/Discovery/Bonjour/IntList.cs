/*
 * An appendable int list backed by an array that starts at 16 slots and doubles when full.
 */
using System;

using Lantaria.Net.Discovery;

namespace Lantaria.Net.Discovery.Bonjour
{
    class IntList
    {
        int[] items;
        int count;

        public int Count => count;

        public int this[int index] => this.items[index];

        public IntList()
        {
            this.items = new int[16];
        }

        public int Add(int value)
        {
            // When full, capacity doubles, for example from 16 to 32, after copying the existing
            // count values.
            if (count == items.Length)
            {
                var numArray = new int[count * 2];
                Array.Copy(this.items, 0, numArray, 0, count);
                this.items = numArray;
            }
            items[count] = value;
            // Returns the new value's index, then advances count.
            return count++;
        }

        public int[] ToArray()
        {
            var numArray = new int[count];
            Array.Copy(items, 0, numArray, 0, count);
            return numArray;
        }
    }
}
