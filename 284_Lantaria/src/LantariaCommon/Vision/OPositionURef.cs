/*
 * Holds a growable list of integers that doubles its backing array when full, plus plain node and
 * pair classes for building a binary tree whose leaves carry ushort values.
 */
using System;
using System.Net.Mime;

namespace LantariaCommon.Vision
{
#pragma warning disable 1591
    internal class IntList
    {
        private int[] items;
        private int count;
        public int Count
        {
            get { return count; }
        }
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get { return items[index]; }
        }

        public IntList()
        {
            items = new int[16];
        }
        /// <summary>
        /// Returns the index the value was stored at; when every slot is used the array doubles
        /// first, so the seventeenth Add grows 16 slots to 32.
        /// </summary>
        public int Add(int value)
        {
            if (count == items.Length)
            {
                int[] c = new int[count * 2];
                System.Array.Copy(items, 0, c, 0, count);
                items = c;
            }

            items[count] = value;
            return count++;
        }

        public int[] ToArray()
        {
            // Copies only the first count slots, leaving out unused capacity.
            int[] c = new int[count];
            System.Array.Copy(items, 0, c, 0, count);
            return c;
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
#pragma warning restore 1591
}
