using System;

namespace RalvaNex.Common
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

        public int this[int index]
        {
            get
            {
                return this.items[index];
            }
        }

        public IntList()
        {
            this.items = new int[16];
        }

        /// <summary>
        /// 新插入一个
        /// </summary>
        public int Add(int value)
        {
            // Grows by doubling once full, so a capacity of 16 becomes 32, then 64; existing
            // values keep their indices.
            if (this.count == this.items.Length)
            {
                int[] array = new int[this.count * 2];
                Array.Copy(this.items, 0, array, 0, this.count);
                this.items = array;
            }
            this.items[this.count] = value;
            // Returns the index the value was stored at, then advances the count.
            return this.count++;
        }

        public int[] ToArray()
        {
            int[] array = new int[this.count];
            // Copies only the first count slots, so an empty list yields a zero-length array.
            Array.Copy(this.items, 0, array, 0, this.count);

            return array;
        }
    }
   
}
