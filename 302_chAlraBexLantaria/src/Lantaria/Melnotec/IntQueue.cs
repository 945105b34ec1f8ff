/*
 * Collects ints in append order in an array that grows as needed. Enqueue returns the index where
 * each value landed, the indexer reads values back by that index, and ToArray copies out only the
 * filled part.
 */
using System;

namespace Lantaria.Melnotec
{
    class IntQueue
    {
        private int[] buffer;
        private int tail;

        public int Count
        {
            get
            {
                return this.tail;
            }
        }

        public int this[int index]
        {
            get
            {
                return this.buffer[index];
            }
        }

        public IntQueue()
        {
            this.buffer = new int[16];
        }

        public int Enqueue(int value)
        {
            if (this.tail == this.buffer.Length)
            {
                // When the array is full, its capacity doubles (for example from 16 to 32), and
                // the first tail values are copied across.
                int[] newBuffer = new int[this.tail * 2];
                Array.Copy(this.buffer, 0, newBuffer, 0, this.tail);
                this.buffer = newBuffer;
            }

            this.buffer[this.tail] = value;
            // Returns the slot just written, then advances tail.
            return this.tail++;
        }

        public int[] ToArray()
        {
            int[] result = new int[this.tail];
            Array.Copy(this.buffer, 0, result, 0, this.tail);
            return result;
        }

    }
}
