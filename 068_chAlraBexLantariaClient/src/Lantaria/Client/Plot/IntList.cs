/*
 * Provides a growable list of ints that doubles its backing array when full, plus plain
 * binary-tree node and node-pair holders that carry data but have no behavior.
 */
using System;

namespace Lantaria.Client.Plot
{
    internal class IntList
    {
        private int[] _items;
        private int _count;
        public int Count => _count;

        public int this[int index] => _items[index];

        public IntList()
        {
            _items = new int[16];
        }

        /// <summary>
        /// Returns the index the value was stored at; the 17th add finds all 16 slots full and
        /// doubles capacity to 32.
        /// </summary>
        public int Add(int value)
        {
            if (_count == _items.Length)
            {
                int[] a = new int[(_count << 1)];
                Array.Copy(_items, 0, a, 0, _count);
                _items = a;
            }
            _items[_count] = value;
            return _count++;
        }

        public int[] ToArray()
        {
            // The copy is trimmed to Count, so later adds don't change it.
            int[] a = new int[_count];
            Array.Copy(_items, 0, a, 0, _count);
            return a;
        }
    }

    internal sealed class TreeNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;

        public TreeNode() { }
    }
    internal sealed class TreeNodePair
    {
        internal TreeNode First;

        internal TreeNode Second;

        public TreeNodePair() { }
    }
}
