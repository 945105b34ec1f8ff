/*
 * A growable int list plus two small holders: a tree node with a leaf flag, a ushort value and two
 * child links, and a pair of such nodes. The list starts with 16 slots and doubles when full.
 */
using System;

namespace Lantaria.Telvodex
{
    class IntList
    {
        int[] items;
        int count;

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
            items = new int[16];
        }

        public int Add(int value)
        {
            if (count == items.Length)
            {
                // Doubling works because the buffer never starts empty: 16 stored items grow it to
                // 32.
                int[] grown = new int[(count * 2)];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }

            items[count] = value;
            // Returns the slot index the value went into, before count moves past it.
            return count++;
        }

        public int[] ToArray()
        {
            // Copies only the used slots, so unused buffer space stays hidden.
            int[] result = new int[count];
            Array.Copy(items, 0, result, 0, count);
            return result;
        }
    }


    sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }

    sealed class NodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
