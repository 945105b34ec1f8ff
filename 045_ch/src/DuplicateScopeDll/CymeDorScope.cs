/*
 * A growable int list backed by a doubling array, plus holder types for binary tree nodes and
 * pairs of nodes.
 */
using System;
namespace DuplicateScopeDll
{
    class IntList
    {
        private int[] items;
        private int count;
        public int Count { get { return count; } }
        public int this[int index]
        {
            get { return items[index]; }
        }
        public IntList()
        {
            items = new int[16];
        }

        /// <summary>
        /// Stores value at the end and returns its index; when full the array doubles first, so the
        /// 17th add copies 16 items into 32 slots.
        /// </summary>
        public int Add(int value)
        {
            if (count == items.Length)
            {
                int[] grown = new int[count * 2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;
            return count++;
        }
        public int[] ToArray()
        {
            // Copies only the first count slots, so spare capacity is left out.
            int[] grown = new int[count];
            Array.Copy(items, 0, grown, 0, count);
            return grown;
        }
    }

    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left, Right;
    }

    internal sealed class NodePair
    {
        internal TreeNode First, Second;
    }
}
