/*
 * A growable list of ints that appends values and returns a trimmed copy, alongside two plain
 * records: a binary tree node carrying a leaf flag and a 16-bit value, and a pair holding two such
 * nodes.
 */
using System;

namespace Lantaria.Server.Core.Utils
{
	using System;

    internal class IntList
    {
        private int[] items;
        private int count;

        public int Count { get { return count; } }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get { return items[index]; }
        }


        public IntList()
        {
            items = new int[16];
        }


        public int Add(int value)
        {
            // When full, capacity doubles (16 becomes 32) and the used slots are copied over
            // before appending.
            if (count == items.Length)
            {
                int[] c = new int[count * 2];
                Array.Copy(items, 0, c, 0, count);
                items = c;
            }
            items[count] = value;
            // Returns the index the value was stored at.
            return count++;
        }

        public int[] ToArray()
        {
            // The copy holds exactly count elements.
            int[] c = new int[count];
            Array.Copy(items, 0, c, 0, count);
            return c;
        }
    }

	/////////////////////////////////////////////////////////////////////

    internal sealed class TreeNode
    {
        internal bool IsLeaf;
        internal ushort Value;
        internal TreeNode Left;
        internal TreeNode Right;
    }

	/////////////////////////////////////////////////////////////////////

    internal sealed class NodePair
    {
        internal TreeNode First;
        internal TreeNode Second;
    }
}
