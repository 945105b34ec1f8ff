/*
 * Keeps ints in an array-backed list that doubles its capacity when full, and defines a binary
 * tree node flagged as leaf, carrying a 16-bit value and two child links, plus a holder for two
 * nodes.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace ZalsaNex.Controls
{
    internal class IntList
    {
        private int[] items;
        private int count;
        public int Count => count;
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index] => items[index];
        public IntList() => items = (new int[16]);
        /// <summary>
        /// Returns the slot index the item was stored at; when all 16 initial slots are used, the
        /// array grows to 32 by copying.
        /// </summary>
        public int Add(int item)
        {
            if (count == items.Length)
            {
                int[] destinationArray = new int[count * 2];
                Array.Copy(items, 0, destinationArray, 0, count);
                items = destinationArray;
            }
            items[count] = item;
            return count++;
        }
        /// <summary>
        /// Copies only the first count entries, so spare capacity is left out.
        /// </summary>
        public int[] ToArray()
        {
            int[] destinationArray = new int[count];
            Array.Copy(items, 0, destinationArray, 0, count);
            return destinationArray;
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
