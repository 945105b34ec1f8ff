/*
 * Growable int list backed by an array that starts with 16 slots. Add appends a value and returns
 * its index, the indexer reads by position, and ToArray copies out exactly Count items.
 */
using System;

namespace Lantaria.DataRepository.Database.Opc.BinaryFormat.ValueTypes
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
            this.items = new int[16];
        }

        public int Add(int value)
        {
            // When the array is full, its capacity doubles (16 becomes 32) and the existing items
            // are copied over.
            if (this.count == this.items.Length)
            {
                int[] b = new int[this.count * 2];
                Array.Copy(this.items, 0, b, 0, this.count);
                this.items = b;
            }
            this.items[this.count] = value;
            // Returns the index before incrementing, so the first Add returns 0.
            return this.count++;
        }

        public int[] ToArray()
        {
            int[] b = new int[this.count];
            Array.Copy(this.items, 0, b, 0, this.count);
            return b;
        }
    }
}
