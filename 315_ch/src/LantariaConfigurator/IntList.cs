/*
 * Growable int list over an array that starts at 16 slots; Add appends and returns the new item's
 * index, and ToArray copies out only the filled count.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime;

namespace LantariaConfigurator
{
    class IntList
    {
        private int[] items;
        private int count;
        public int Count { get { return count; } }
        public int this[int index] { get { return items[index]; } }
        public IntList()
        {
            items = new int[16];
        }
        public int Add(int value)
        {
            if (count == items.Length)
            {
                // Doubling when full (16 to 32, then 64) keeps appends cheap; count is at least 16
                // here, so the new size is never zero.
                var grown = new int[count * 2];
                System.Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;
            return count++;
        }
        public int[] ToArray()
        {
            var copy = new int[count];
            System.Array.Copy(items, 0, copy, 0, count);
            return copy;
        }
    }
}
