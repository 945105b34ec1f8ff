using System;

namespace Lantaria.DataManagement.Database.Hydro
{
    internal class IntList
    {
        public IntList()
        {
            items = new int[16];
        }

        public int Count
        {
            get
            {
                return this.count;
            }
        }

        public int this[int index]
        {
            get
            {
                // Reads the backing array directly, so indexes at or past Count but below capacity
                // return zero instead of throwing.
                return this.items[index];
            }
        }

        /// <summary>
        /// Doubles capacity when full, so 16 becomes 32 then 64; appends stay amortized constant
        /// time. Returns the index the value was stored at.
        /// </summary>
        public int Add(int value)
        {
            if (this.count == this.items.Length)
            {
                int[] grown = new int[this.count * 2];
                System.Array.Copy(this.items, 0, grown, 0, this.count);
                this.items = grown;
            }
            this.items[this.count] = value;
            return this.count++;
        }

        /// <summary>
        /// Returns a fresh array of exactly Count elements; later appends don't affect it.
        /// </summary>
        public int[] ToArray()
        {
            int[] array = new int[this.count];
            System.Array.Copy(this.items, 0, array, 0, this.count);
            return array;
        }

        private int[] items;

        private int count;
    }
}
