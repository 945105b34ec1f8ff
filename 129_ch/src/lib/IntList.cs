/*
 * A growable int list that doubles its backing array when full and can export a trimmed copy, plus
 * a binary tree node whose leaves carry a ushort value and a holder for two nodes.
 */
using System;


namespace lib
{
	internal class IntList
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
            this.items = new int[16];
        }

        public int Add(int value)
        {
            // When every slot is used, capacity doubles, so the 17th add copies 16 items into a
            // 32-slot array.
            if (count == items.Length)
            {
                int[] grown = new int[count * 2];
                Array.Copy(items, 0, grown, 0, count);
                items = grown;
            }
            items[count] = value;
            // Returns the new item's index, then counts it.
            return count++;
        }

        public int[] ToArray()
        {
            // Copies only the used items.
            int[] grown = new int[count];
            Array.Copy(items, 0, grown, 0, count);
            return grown;
        }
    }

	internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }

	internal sealed class TreeNodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
#pragma warning restore 1591
