/*
 * Provides a growable int list backed by a doubling array, a binary tree node with a leaf flag and
 * a 16-bit value, and a pair of nodes.
 */
using System;

namespace Lantaria.DataManagement
{
    class IntList
    {
        private int[] items;

        private int count;

        public int Count => count;

        public int this[int index] => items[index];

        public IntList()
        {
            items = new int[16];
        }

        /// <summary>
        /// Returns the new item's index; when the array is full, capacity doubles, so the 17th add
        /// copies 16 items into 32 slots.
        /// </summary>
        public int Add(int value)
        {
            if (count == items.Length)
            {
                int[] destinationArray = new int[count * 2];
                Array.Copy(items, 0, destinationArray, 0, count);
                items = destinationArray;
            }

            items[count] = value;
            return count++;
        }

        /// <summary>
        /// Copies only the first Count items, leaving unused capacity out.
        /// </summary>
        public int[] ToArray()
        {
            int[] destinationArray = new int[count];
            Array.Copy(items, 0, destinationArray, 0, count);
            return destinationArray;
        }
    }

    sealed class TreeNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;
    }

    sealed class TreeNodePair
    {
        internal TreeNode First;

        internal TreeNode Second;
    }
}
