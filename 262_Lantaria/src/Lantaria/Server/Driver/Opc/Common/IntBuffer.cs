using System;

namespace Lantaria.Server.Driver.Opc.Common
{
    /// <summary>
    /// Stores an expandable collection of <c>int</c> objects that read from and write to an internal one-dimensional zero-based buffer.
    /// </summary>
    internal class IntBuffer
    {
        #region Private Data Members

        // buffer storing the values
        private int[] m_portList;
        /// <summary>
        /// Number of slots in use; always at most the array length, and the slots from here on are
        /// unused.
        /// </summary>
        private int m_portCount;

        #endregion

        #region Constructor

        /// <summary>
        /// Initialize a new instance of the <c>IntBuffer</c> class.
        /// </summary>
        public IntBuffer()
        {
            this.m_portList = new int[16];
        }
        #endregion

        #region Public Interfaces

        /// <summary>
        /// Gets a number that represents how many <c>int</c> objects in the internal one-dimensional zero-based buffer.
        /// </summary>
        public int Count { get { return this.m_portCount; } }
        /// <summary>
        /// Gets a specified <c>int</c> object from the internal one-dimensional zero-based buffer 
        /// given an zero-based index.
        /// </summary>
        /// <param name="index">The zero-based index for selecting a specific <c>int</c> object
        /// to return.</param>
        public int this[int index] { get { return this.m_portList[index]; } }
        /// <summary>
        /// Writes a specified <c>int</c> object to the buffer.
        /// </summary>
        /// <param name="port">The <c>int</c> object to write into buffer.</param>
        /// <returns>
        /// It returns the zero-based index of the current <c>int</c> object in buffer.
        /// </returns>
        public int AddPort(int port)
        {
            if (this.m_portCount == this.m_portList.Length)
            {
                // Doubling keeps the amortized cost of each add constant, for example 16 slots
                // grow to 32, then 64. The starting capacity is never zero, so doubling always
                // makes room.
                int[] newPortList = new int[this.m_portCount * 2];
                Array.Copy(this.m_portList, 0, newPortList, 0, this.m_portCount);

                this.m_portList = newPortList;
            }

            this.m_portList[this.m_portCount] = port;

            // Returns the slot just written, then advances the count, so the first value added
            // gets index 0.
            return this.m_portCount++;
        }
        /// <summary>
        /// Copies the <c>int</c> objects in this buffer to new array.
        /// </summary>
        /// <returns>A new array containing copies of the <c>int</c> objects in this buffer.</returns>
        public int[] ToArray()
        {
            // Only the used slots are copied, so an empty buffer yields an empty array rather than
            // the 16-slot backing store.
            int[] ports = new int[this.m_portCount];
            Array.Copy(this.m_portList, 0, ports, 0, this.m_portCount);

            return ports;
        }
        #endregion
    }
}
