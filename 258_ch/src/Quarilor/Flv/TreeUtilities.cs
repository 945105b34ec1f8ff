/*
 * A growable int list that doubles its backing array when full, plus plain tree node and tree
 * records; the shown code does not link the list to the tree types.
 */
using System;

namespace Quarilor.Flv
{
    class BitBuffer32
    {
        int[] longArray;
        int longCount;

        public int Count { get { return longCount; } }
        public int this[int index] { get { return longArray[index]; } }

        public BitBuffer32()
        {
            longArray = new int[16];
        }

        public int Add(int arg)
        {
            // Doubles capacity when full, e.g. 16 to 32; starting at 16 keeps the doubling from
            // staying at zero.
            if (longCount == longArray.Length)
            {
                int[] newArray = new int[longCount * 2];
                Array.Copy(longArray, 0, newArray, 0, longCount);
                longArray = newArray;
            }
            longArray[longCount] = arg;
            // Returns the index the value was stored at, then advances the count.
            return longCount++;
        }

        public int[] ToArray()
        {
            int[] array = new int[longCount];
            Array.Copy(longArray, 0, array, 0, longCount);
            return array;
        }
    }

    sealed class TreeNode
    {
        internal bool isLeaf;
        internal ushort level;
        internal TreeNode left;
        internal TreeNode right;
    }

    sealed class Tree
    {
        internal TreeNode levelRoot;
        internal TreeNode leafRoot;
    }
}
