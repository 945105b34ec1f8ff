/*
 * Growable list of ints backed by an array that starts with 16 slots and doubles whenever it
 * fills; Add hands back each value's index, and ToArray copies out only the filled part.
 */
using System;
namespace Lantaria.Torleto.Xnp
{
    internal class IntList
    {
        private int[] items;
        private int count;
        public int Count { get { return count; } }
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
                int[] n = new int[count * 2];
                Array.Copy(items, 0, n, 0, count);
                items = n;
            }
            items[count] = value;
            // Returns the slot just written, then advances count to include it.
            return count++;
        }

        public int[] ToArray()
        {
            int[] n = new int[count];
            Array.Copy(items, 0, n, 0, count);
            return n;
        }
    }
}
