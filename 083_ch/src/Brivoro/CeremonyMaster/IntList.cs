using System;

#pragma warning disable CS0618
namespace Brivoro.CeremonyMaster
{
    class IntList
    {

        /// <summary>
        /// Initializes a new instance of the IntList class.
        /// </summary>
        public IntList()
        {
            this.items = new int[ 16 ];
        }

        int[] items;



        /// <summary>
        /// Gets the index 'th integer.
        /// </summary>
        /// <param name="index">The index to get.</param>
        /// <value>The value.</value>
        public int this[ int index ]
        {
            // Reads the backing array directly, so an index between Count and the capacity returns
            // a leftover zero instead of throwing.
            get { return items[ index ]; }
        }


        int count;

        /// <summary>
        /// Gets the count of integers.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            get { return count; }
        }


        /// <summary>
        /// Adds the specified integer to the list.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The index of new item.</returns>
        public int Add( int value )
        {
            if ( count == items.Length )
            {
                // Doubling keeps appends amortized constant time; with 16 initial slots the
                // capacity goes 16, 32, 64, and count is never zero here, so the new array always
                // grows.
                int[] array = new int[ count * 2 ];
                Array.Copy( items, 0, array, 0, count );
                items = array;
            }
            items[ count ] = value;
            // Returns the slot just written, then advances count; the first Add returns 0.
            return count++;
        }


        /// <summary>
        /// Creates a normal array of integers with the content of current instance.
        /// </summary>
        /// <returns>The new array.</returns>
        public int[] ToArray()
        {
            // Copies only the used slots, so the result has exactly Count elements and later Adds
            // do not change it.
            int[] array = new int[ count ];
            Array.Copy( items, 0, array, 0, count );
            return array;
        }
    }
}
#pragma warning restore CS0618
