using System;

class PriorityQueue
    {
        int[] _heap;
        /// <summary>
        /// Count of stored values. Slots at or beyond it are unused capacity.
        /// </summary>
        int _size;

        public int Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Indexer property for this collection class.
        /// </summary>
        /// <param name="index">Index of the array item to get.</param>
        /// <returns>The value associated with the specified index. If the specified index is not found, an
        /// exception is thrown.</returns>
        public int this[int index]
        {
            get { return _heap[index]; }
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public PriorityQueue()
        {
            _heap =  new int[16];
        }


        /// <summary>
        /// Adds a value to the array.
        /// </summary>
        /// <param name="bitCount">Extra value to add to array.</param>
        /// <remarks>
        /// Allocates more memory if needed.
        /// </remarks>
        public int Add(int bitCount)
        {
            // Capacity doubles when full, for example from 16 to 32. It starts at 16 and never
            // shrinks, so doubling always makes room.
            if (_size == _heap.Length)
            {
                int[] newHeap = new int[_size*2];
                Array.Copy(_heap, 0, newHeap, 0, _size);
                _heap = newHeap;
            }

            _heap[_size] = bitCount;
            // Returns the position the value was stored at, which can be passed to the indexer,
            // then increments the count.
            return _size++;
        }

        public int[] ToSortedArray()
        {
            int[] dest = new int[_size];
            // Copies only the first _size values into an independent array, sorted in
            // ascending order.
            Array.Copy(_heap, 0, dest, 0, _size);
            Array.Sort(dest);
            return dest;
        }
    }
