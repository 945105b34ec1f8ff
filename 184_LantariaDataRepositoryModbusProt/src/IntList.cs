using System;

namespace Lantaria.DataRepository.Modbus.Protocols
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
            // Reads the backing array directly, so an index at or above Count returns a stale zero
            // instead of throwing.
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
                // Doubling from the initial 16 keeps Add amortized constant time; capacity is
                // never zero here, so doubling always grows.
                int[] grown = new int[count*2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }

            items[count] = value;
            // Returns the position the value was stored at, then increments.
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
