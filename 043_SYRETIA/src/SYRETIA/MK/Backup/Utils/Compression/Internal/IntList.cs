using System;

namespace SYRETIA.MK.Backup.Utils.Compression.Internal;

/// <summary>
///     This class is a general purpose growable list of integers.
/// </summary>
internal class IntList
{
    /// <summary>
    ///     Buffer for our values
    /// </summary>
    private int[] _items;

    /// <summary>
    ///     Stored values count
    /// </summary>
    private int _count;

    public int Count
    {
        get { return _count; }
    }

    /// <summary>
    ///     Gets the specific element
    /// </summary>
    public int this[int index]
    {
        // Reads past Count return stale buffer slots rather than throwing, up to the capacity.
        get { return _items[index]; }
    }

    public IntList()
    {
        _items = new int[16];
    }

    /// <summary>
    ///     Adds an integer specific value to the buffer.
    /// </summary>
    public int Add(int value)
    {
        // Capacity doubles when full, e.g. 16 to 32; it starts at 16 and never shrinks.
        if (_count == _items.Length)
        {
            //<---- Do we need to extend our buffer?
            //<---- Create a new extended buffer
            var arr = new int[_count*2];
            Array.Copy(_items, 0, arr, 0, _count);
            _items = arr;
        }

        _items[_count] = value;

        // Returns the slot index the value was stored at, so callers can use it with the indexer;
        // the count is advanced only after the write.
        return _count++;
    }

    /// <summary>
    ///     Creates an array from the specific values
    /// </summary>
    public int[] ToArray()
    {
        // Copies only the first Count slots, so unused capacity is left out.
        var arr = new int[_count];
        Array.Copy(_items, 0, arr, 0, _count);
        return arr;
    }
}
