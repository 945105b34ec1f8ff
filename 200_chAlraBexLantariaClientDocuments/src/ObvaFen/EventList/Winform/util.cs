namespace ObvaFen.EventList.Winform
{
    using System;

    /// <summary>
    /// A dynamic sized array of integers.
    /// </summary>
    internal class IntList
    {
        /// <summary>
        /// The current number of items in the array.
        /// </summary>
        private int count;

        /// <summary>
        /// The underlying array.
        /// </summary>
        private int[] items;

        /// <summary>
        /// Initializes a new instance of the IntList class.
        /// </summary>
        public IntList()
        {
            // Sixteen slots are preallocated so the first sixteen Adds need no reallocation.
            this.items = new int[16];
        }

        /// <summary>
        /// Gets the number of items in the list.
        /// </summary>
        public int Count
        {
            get
            {
                return this.count;
            }
        }

        /// <summary>
        /// Gets an item from the list by it's index.
        /// </summary>
        /// <param name="index">The index of the item to get.</param>
        /// <returns>The item found at the specified index in the list.</returns>
        public int this[int index]
        {
            get
            {
                // Indexes are checked only against the backing array, not Count, so an index
                // between Count and the capacity reads a leftover or default zero rather than
                // throwing.
                return this.items[index];
            }
        }

        /// <summary>
        /// Adds an item to the end of the list.
        /// </summary>
        /// <param name="n">The integer to add.</param>
        /// <returns>The index of the item in the list.</returns>
        public int Add(int n)
        {
            if (this.count == this.items.Length)
            {
                // Doubling keeps Add amortized constant time; count is never zero here because the
                // constructor starts the array at 16 slots, so the new size is always at least 32.
                int[] newItems = new int[this.count * 2];
                Array.Copy(this.items, 0, newItems, 0, this.count);
                this.items = newItems;
            }

            this.items[this.count] = n;
            // Post-increment returns the slot just written, so the first Add returns 0, the second
            // 1, and so on.
            return this.count++;
        }

        /// <summary>
        /// Converts the list to an array of integers.
        /// </summary>
        /// <returns>The newly created array.</returns>
        public int[] ToArray()
        {
            // The result is sized to Count, not the capacity; an empty list yields a zero-length
            // array, and later Adds do not affect the returned copy.
            int[] array = new int[this.count];
            Array.Copy(this.items, 0, array, 0, this.count);

            return array;
        }
    }

    /// <summary>
    /// A generic tree node.
    /// </summary>
    internal sealed class SimpleTreeNode
    {
        /// <summary>
        /// True if this node contains a value.
        /// </summary>
        internal bool hasValue;

        /// <summary>
        /// The value stored in this node.
        /// </summary>
        internal ushort value;

        /// <summary>
        /// This node's left child.
        /// </summary>
        internal SimpleTreeNode left;

        /// <summary>
        /// This node's right child.
        /// </summary>
        internal SimpleTreeNode right;
    }

    /// <summary>
    /// A simple binary tree.
    /// </summary>
    internal sealed class SimpleTree
    {
        /// <summary>
        /// The tree root.
        /// </summary>
        internal SimpleTreeNode first;

        /// <summary>
        /// The current tree node.
        /// </summary>
        internal SimpleTreeNode current;
    }
}
