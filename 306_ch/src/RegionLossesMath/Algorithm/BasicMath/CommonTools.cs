/*
 * Supplies a growable integer stack backed by a doubling array, plus bare binary-tree node and
 * queue types that only hold data.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RegionLossesMath.Algorithm.BasicMath
{
    internal class Stack
    {
        private int[] m_Values;

        private int m_Count;

        public int Count => m_Count;

        [IndexerName("Item")]
        public int this[int index] => m_Values[index];

        public Stack()
        {
            m_Values = new int[16];
        }

        public int Push(int value)
        {
            // A full buffer doubles: the 17th push grows 16 slots to 32, copying the existing 16.
            if (m_Count == m_Values.Length)
            {
                int[] array = new int[m_Count * 2];
                System.Array.Copy(m_Values, 0, array, 0, m_Count);
                m_Values = array;
            }
            m_Values[m_Count] = value;
            // Returns the index the value was stored at, then increments the count.
            return m_Count++;
        }

        public int[] ToArray()
        {
            int[] array = new int[m_Count];
            // Copies just the live values; an empty stack yields a zero-length array.
            System.Array.Copy(m_Values, 0, array, 0, m_Count);
            return array;
        }
    }
    internal sealed class TreeNode
    {
        /// <summary>
        /// 终端节点标志
        /// </summary>
        internal bool IsLeaf;
        /// <summary>
        /// 节点编号
        /// </summary>
        internal ushort Element;
        /// <summary>
        /// 左孩子节点
        /// </summary>
        internal TreeNode Left;
        /// <summary>
        /// 右孩子节点
        /// </summary>
        internal TreeNode Right;
    }
    /// <summary>
    /// Holds two node references with no logic.
    /// </summary>
    internal sealed class TreeNodeQueue
    {
        internal TreeNode Head;
        internal TreeNode Tail;
    }
}
