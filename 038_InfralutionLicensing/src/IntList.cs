/*
 * Keeps ints in an array that starts at 16 slots and doubles when full, returning each added
 * value's index.
 */
namespace Infralution.Licensing
{
    using System;

    internal class IntList
    {
        private int[] _items;
        private int _count;

        public int Count
        {
           get { return _count; }
        }
       
        public int this[int index]
        {
            get { return _items[index]; }
        }

        public IntList()
        {
            _items = new int[16];
        }

        public int Add(int value)
        {
            if (_count == _items.Length)
            {
                // The 17th Add copies 16 values into a 32-slot array.
                int[] a = new int[_count * 2];
                Array.Copy(_items, 0, a, 0, _count);
                _items = a;
            }
            _items[_count] = value;
            return _count++;
        }

        public int[] ToArray()
        {
            // Trims spare capacity, so an empty list gives an empty array.
            int[] a = new int[_count];
            Array.Copy(_items, 0, a, 0, _count);
            return a;
        }
    }
}
