using System;

namespace Lantaria.DataManagement.Hd.BasicMath
{
    /// <summary>
    /// Growable int list that starts with capacity 16 and doubles when full, so after 16 adds the
    /// 17th grows the array to 32.
    /// </summary>
    internal class IntList
    {
        int[] _items;
        int _count;
        public int Count
        {
            get
            {
                return _count;
            }
        }
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public int this[int index]
        {
            get
            {
                // Reads the backing array directly, so an index at or above Count but below
                // capacity returns a stale zero instead of throwing.
                return _items[index];
            }
        }
        public IntList()
        {
            _items = new int[16];
        }
        public int Add(int value)
        {
            if (_count == _items.Length)
            {
                int[] grown = new int[_count * 2];
                Array.Copy(_items, 0, grown, 0, _count);
                _items = grown;
            }
            _items[_count] = value;
            // Returns the index the value was stored at.
            return _count++;
        }
        public int[] ToArray()
        {
            int[] result = new int[_count];
            Array.Copy(_items, 0, result, 0, _count);
            return result;
        }
    }
}
