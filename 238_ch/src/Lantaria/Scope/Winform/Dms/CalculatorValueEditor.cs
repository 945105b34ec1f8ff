/*
 * Keeps a growable list of ints that starts with 16 slots and doubles its array when full. It also
 * defines a binary node holding a leaf flag and a 16-bit value, and a tree that tracks a root and
 * a current node.
 */
namespace Lantaria.Scope.Winform.Dms
{
    internal class IntList
    {
        private int[] items;

        private int count;

        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                return items[index];
            }
        }


        public int Count
        {
            get
            {
                return count;
            }
        }

        public IntList()
        {
            items = new int[16];
        }

        /// <summary>
        /// Returns the index the value was stored at. For example, the seventeenth add copies 16
        /// items into a 32-slot array and returns 16.
        /// </summary>
        public int Add(int value)
        {
            if (count == items.Length)
            {
                int[] array = new int[count * 2];
                global::System.Array.Copy(items, 0, array, 0, count);
                items = array;
            }
            items[count] = value;
            return count++;
        }

        public int[] ToArray()
        {
            // The copy is sized to Count, so unused slots are left out.
            int[] array = new int[count];
            global::System.Array.Copy(items, 0, array, 0, count);
            return array;
        }
    }

    internal sealed class TreeNode
    {
        internal bool IsLeaf;

        internal ushort Value;

        internal TreeNode Left;

        internal TreeNode Right;
    }

    internal sealed class Tree
    {
        internal TreeNode Root;

        internal TreeNode Current;
    }
}
