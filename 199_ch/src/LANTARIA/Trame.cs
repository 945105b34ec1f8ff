/*
 * Stores integers in a growable array read by index, and declares two field-only node types.
 */
using System;

namespace LANTARIA
{
    class IntBuffer
    {
        int[] items;
        int count;

        public int Count => count;

        public int this[int index] => items[index];

        public IntBuffer()
        {
            items = new int[16];
        }

        public int Add(int value)
        {
            // A full array doubles, so the 17th add grows capacity from 16 to 32; the returned
            // value is the new item's index.
            if (count == items.Length)
            {
                int[] c = new int[count * 2];
                Array.Copy(items, 0, c, 0, count);
                items = c;
            }
            items[count] = value;
            return count++;
        }

        public int[] ToArray()
        {
            // Copies only the first count items, dropping spare capacity.
            int[] c = new int[count];
            Array.Copy(items, 0, c, 0, count);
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

    sealed class NodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
