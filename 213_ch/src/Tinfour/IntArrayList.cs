using System;
using System.Linq;

namespace Tinfour
{
    /// <summary>
    /// A simple flexible array for collecting integer IDs.
    /// </summary>
    internal class IntArrayList
    {
        /// <summary>
        /// Slots at or beyond size are spare capacity and hold stale or zero values, never list
        /// elements.
        /// </summary>
        private int[] array;
        private int size;

        public int Size => size;

        /// <summary>
        /// Construct an unpopulated list.
        /// </summary>
        public IntArrayList()
        {
            array = new int[16];
        }

        /// <summary>
        /// Append a value to the list.
        /// </summary>
        public int Add(int value)
        {
            if (size == array.Length)
            {
                // Doubling keeps appends amortized constant time; starting from 16 the capacity
                // runs 16, 32, 64 and so on.
                int[] newArray = new int[size * 2];
                Array.Copy(array, 0, newArray, 0, size);
                array = newArray;
            }

            array[size] = value;
            // Returns the index the value was stored at, then advances the count.
            return size++;
        }

        /// <summary>
        /// Using an index value, retrieve the corresponding element from the array.
        /// </summary>
        /// <param name="index">A valid index for an element in the list.</param>
        public int this[int index] => array[index];

        /// <summary>
        /// Gets an exact sized integer array containing all the elements
        /// in the list.
        /// </summary>
        /// <returns>An array with size equal to the number of
        /// elements in the list.</returns>
        public int[] ToArray()
        {
            // A list with no elements yields an empty array.
            int[] outArray = new int[size];
            Array.Copy(array, 0, outArray, 0, size);
            return outArray;
        }
    }
}
