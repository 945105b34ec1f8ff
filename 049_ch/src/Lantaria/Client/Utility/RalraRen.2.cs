using System;
using System.Security.Policy;

namespace Lantaria.Client.Utility
{
    /// <summary>
    /// Growable list of ints backed by an array that doubles when full; starts with room for 16.
    /// </summary>
    internal class IntList
    {
        private int[] items = null;
        private int count = 0;

        public IntList()
        {
            items = new int[16];
        }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                // Only index is checked against the backing array, not against count, so slots
                // past Count read as zero.
                return items[index];
            }
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                // Doubling keeps appends amortized constant: 16, 32, 64 and so on. The count * 2
                // product overflows once count passes int.MaxValue / 2.
                int[] array = new int[count * 2];
                Array.Copy(items, 0, array, 0, count);
                items = array;
            }
            items[count] = value;
            // Returns the index the value was stored at, then advances count.
            return count++;
        }

        public int Count
        {
            get
            {
                return count;
            }
        }

        public int[] ToArray()
        {
            // Copies just the used slots; an empty list gives a zero-length array.
            int[] array = new int[count];
            Array.Copy(items, 0, array, 0, count);
            return array;
        }
    }

    internal sealed class TreeNode
    {
        internal bool IsLeaf = false;
        internal ushort Value = 0;

        internal TreeNode Left = null;
        internal TreeNode Right = null;
    }

    internal sealed class TreeNodePair
    {
        internal TreeNode First = null;
        internal TreeNode Second = null;
    }
}
