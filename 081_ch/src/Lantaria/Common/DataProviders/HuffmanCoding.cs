/*
 * Defines a growable int list that doubles its backing array when full, plus plain binary-tree
 * node types: a node with a leaf flag, a 16-bit character code and two children, and a root
 * holding only two child references. None of these types calls another here.
 */
using System;

namespace Lantaria.Common.DataProviders
{
    #region 压缩操作
    class MyList
    {
        private int[] buffer;
        private int size = 0;
        /// <summary>
        /// 索引器
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int this[int index]
        {
            // Reads the backing array directly, so an index at or past Count but below capacity
            // returns zero rather than throwing.
            get { return buffer[index]; }
        }
        /// <summary>
        /// 数组长度
        /// </summary>
        public int Count
        {
            get { return size; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public MyList()
        {
            buffer = new int[16];
        }
        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public int Add(int number)
        {
            if (size == buffer.Length)
            {
                // Capacity starts at 16, so size is never zero here; adding the 17th item grows
                // the array from 16 to 32.
                int[] target = new int[size * 2];
                Array.Copy(buffer, 0, target, 0, size);
                buffer = target;
            }
            buffer[size] = number;
            // Returns the new item's index before incrementing, so the first Add returns 0.
            return size++;
        }
        /// <summary>
        /// 获取数组
        /// </summary>
        /// <returns></returns>
        public int[] ToArray()
        {
            // Copies only the first size elements, so an empty list yields an empty array.
            int[] target = new int[size];
            Array.Copy(buffer, 0, target, 0, size);
            return target;
        }
    }

    /// <summary>
    /// Huffman 节点类
    /// </summary>
    internal sealed class HuffmanTreeNode
    {
        #region 字段定义
        internal bool isLeaf;
        internal ushort charAscii;
        internal HuffmanTreeNode LeftNode;
        internal HuffmanTreeNode RightNode;
        #endregion
    }
    #endregion


    #region 解压缩操作
    internal sealed class HuffmanRoot
    {
        internal HuffmanTreeNode leftChild;
        internal HuffmanTreeNode rightChild;
    }

    #endregion
}
