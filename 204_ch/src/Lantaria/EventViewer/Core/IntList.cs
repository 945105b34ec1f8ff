using System;

namespace Lantaria.EventViewer.Core
{
    /// <summary>
    /// Growable list of ints; Add returns each entry's index, and ToArray copies out only the
    /// filled part.
    /// </summary>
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

        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                // Reads the backing array directly, so an index at or past Count but under
                // capacity returns a stale zero instead of throwing.
                return this.items[index];
            }
        }

        public IntList()
        {
            this.items = new int[16];
        }

        public int Add(int value)
        {
            if (this.count == this.items.Length)
            {
                // Doubling from a start of 16 gives capacities 16, 32, 64, keeping the amortized
                // cost per Add constant.
                int[] destinationArray = new int[this.count * 2];
                Array.Copy(items, 0, destinationArray, 0, this.count);
                this.items = destinationArray;
            }
            this.items[this.count] = value;
            // Post-increment returns the slot just written, so the first Add returns 0.
            return this.count++;
        }

        public int[] ToArray()
        {
            int[] destinationArray = new int[this.count];
            Array.Copy(items, 0, destinationArray, 0, this.count);
            return destinationArray;
        }
    }
}
