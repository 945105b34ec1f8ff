namespace BitMiracle.Docotic.Pdf
{
    using System;

    /// <summary>
    /// Helper class for internal Docotic.Pdf needs
    /// </summary>
    internal class IntList
    {
        private int[] items;
        private int count;

        /// <summary>
        /// Returns the number of elements in this collection.
        /// </summary>
        public int Count 
        {
            get { return count; }
        }

        /// <summary>
        /// Gets an item at the specified index.
        /// </summary>
        /// <exception cref="IndexOutOfRangeException">
        /// <para><paramref name="index"/> is less than zero.</para>
        /// <para>-or-</para>
        /// <para><paramref name="index"/> is equal to or greater than the length of the internal storage.</para>
        /// </exception>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            // An added value is read back only for an index below Count.
            get { return items[index]; }
        }

        /// <summary>
        /// Constructs an instance of the container with an initial capacity of 16.
        /// </summary>
        public IntList()
        {
            items = new int[16];
        }

        /// <summary>
        /// Adds an integer into the container.
        /// </summary>
        /// <param name="value">The integer to add.</param>
        /// <returns>
        /// The index of the added integer.
        /// </returns>
        public int Add(int value)
        { 
            if (count == items.Length)
            {
                // Capacity is never zero because it starts at 16, so doubling always grows it, for
                // example 16 to 32 to 64.
                int[] newItems = new int[count * 2];
                // Only the first count slots hold added values, so only those are copied.
                Array.Copy(items, 0, newItems, 0, count);
                items = newItems;
            }

            items[count] = value;
            // Post-increment returns the slot just written, so the first Add returns 0, and Count
            // then reports 1.
            return count++;
        }

        /// <summary>
        /// Returns a new array that contains all the elements in this container.
        /// </summary>
        public int[] ToArray()
        {
            // The result is a separate array sized exactly to Count, so later Add calls do not
            // change it and an empty list yields a zero-length array.
            int[] newItems = new int[count];
            Array.Copy(items, 0, newItems, 0, count);
            return newItems;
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
