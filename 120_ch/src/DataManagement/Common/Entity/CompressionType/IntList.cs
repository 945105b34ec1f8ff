using System;


namespace DataManagement.Common.Entity.CompressionType {
    internal class IntList {
        /// <summary>
        /// Initializes a new instance of the <see cref="IntList"/> class.
        /// </summary>
        public IntList() {
            m_Values = new int[16];
        }

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="value">The item to add to the collection of <see cref="IntList"/>.</param>
        /// <returns>The position into which the new element was inserted.</returns>
        public int Add(int value) {
            // Growth happens only when every slot is used, doubling capacity: 16, 32, 64.
            // Amortized appends stay constant time.
            if (m_IntCount == m_Values.Length) {
                // need to increase size
                int[] chartsnew = new int[m_IntCount * 2];
                // Only the first m_IntCount slots hold values, so copying exactly that many
                // preserves order and nothing else.
                System.Array.Copy(m_Values, 0, chartsnew, 0, m_IntCount);
                m_Values = chartsnew;

            }
            m_Values[m_IntCount] = value;
            // Returns the index just filled, then advances the count; the first Add returns 0 and
            // the count becomes 1.
            return m_IntCount++;
        }

        /// <summary>
        /// Returns the contents of the <see cref="IntList"/> as a one-dimensional <see cref="Array"/>.
        /// </summary>
        /// <returns>A one-dimensional <see cref="Array"/></returns>
        public int[] ToArray() {
            // Sized to Count, so an empty list yields a zero-length array.
            int[] dimensions = new int[m_IntCount];
            System.Array.Copy(m_Values, 0, dimensions, 0, m_IntCount);
            return dimensions;
        }

        int[] m_Values;

        int m_IntCount;

        /// <summary>
        /// Represents the property is used to get the total number of items
        /// contained in the <see cref="IntList"/> instance.
        /// </summary>
        public int Count {
            get {
                return m_IntCount;
            }
        }

        /// <summary>
        /// Represents the indexer method is used to get the value by
        /// specified index in the <see cref="IntList"/>.
        /// </summary>
        /// <param name="index">The specified index position.</param>
        public int this[int index] {
            get {
                // Bounds are checked against capacity, not Count, so an index past Count but below
                // capacity returns a stale or zero slot.
                return m_Values[index];
            }
        }

    }
}
