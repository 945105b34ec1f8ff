/*
 * Stores integer offsets in an array-backed list that doubles when full, and defines binary tree
 * nodes carrying a flag, a 16-bit value and two children, plus a holder for two nodes. Add returns
 * each offset's position, and ToArray copies out the filled part.
 */
using System;

namespace Lantaria.DataManagement.Torleto
{
    internal class OffsetList
    {
        private int[] _offsets;

        private int _count;

        /// <summary>
        /// 偏移总数
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
        }

        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int this[int index]
        {
            get
            {
                // Indexes from Count up to capacity read zero rather than throwing.
                return _offsets[index];
            }
        }

        public OffsetList()
        {
            _offsets = new int[16];
        }

        public int Add(int offset)
        {
            // When full, capacity doubles, e.g. 16 to 32, copying only the filled slots.
            if (_count == _offsets.Length)
            {
                int[] array = new int[_count * 2];
                Array.Copy(_offsets, 0, array, 0, _count);
                _offsets = array;
            }
            _offsets[_count] = offset;
            // Returns the slot just written, then advances the count.
            return _count++;
        }

        public int[] ToArray()
        {
            // Sized to Count so spare capacity is left out.
            int[] array = new int[_count];
            Array.Copy(_offsets, 0, array, 0, _count);
            return array;
        }
    }

    internal sealed class TreeNode
    {
        /// <summary>
        /// 指示当前节点是否为非终节点
        /// </summary>
        internal bool IsNonTerminal = false;

        internal ushort Value = 0;

        /// <summary>
        /// 指向左子树
        /// </summary>
        internal TreeNode Left = null;

        /// <summary>
        /// 指向右子树
        /// </summary>
        internal TreeNode Right = null;
    }

    internal sealed class TreeNodePair
    {
        internal TreeNode First = null;
        internal TreeNode Second = null;
    }

}
