/*
 * Keeps a growable list of ints that starts with 16 slots and doubles when full, plus plain
 * holders for binary tree nodes whose leaves carry a ushort symbol.
 */
namespace ModbusServer.Smstem
{
    using System;

    internal class IntList
    {
        private int[] items;
        /// <summary>
        /// Number of slots in use; slots at or past this index hold no added value.
        /// </summary>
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
                // Index is checked against the backing array's length, not against Count.
                return this.items[index];
            }
        }
        public IntList()
        {
            this.items = new int[16];
        }

        public int Add(int value)
        {
            // The 17th Add finds 16 slots full, so it copies them into a new 32-slot array.
            if (this.count == this.items.Length)
            {
                int[] destinationArray = new int[this.count * 2];
                Array.Copy(this.items, 0, destinationArray, 0, this.count);
                this.items = destinationArray;
            }
            this.items[this.count] = value;
            // Returns the index the value was stored at, then advances count.
            return this.count++;
        }

        public int[] ToArray()
        {
            // Sized to count, so unused spare slots are left out.
            int[] destinationArray = new int[this.count];
            Array.Copy(this.items, 0, destinationArray, 0, this.count);
            return destinationArray;
        }
    }
   

    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Symbol;
        internal TreeNode Left;
        internal TreeNode Right;
    }

    internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
