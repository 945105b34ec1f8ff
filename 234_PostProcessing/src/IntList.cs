internal class IntList
{
    /// <summary>The backing array holding the stored values.</summary>
    private int[] _array;
    /// <summary>The number of stored values.  Note this is NOT the same as the
    /// length of the backing array.</summary>
    private int _length;
    /// <summary>The number of values in this list.</summary>
    public int Count
    {
        get { return _length; }
    }

    /// <summary>Gets the value at a specific position in this list.</summary>
    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get
        {
            // Only indexes at or past the backing array's length throw; an index from Count up to
            // that length reads a leftover slot, which is 0 unless the list has grown.
            return _array[index];
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IntList"/> class.
    /// </summary>
    public IntList()
    {
        // Starting at 16 keeps the doubling in Add from ever producing a zero-length array.
        _array = new int[16];
        return;
    }

    /// <summary>Appends a value to the list.</summary>
    /// <param name="value">The value.</param>
    /// <returns>The index of the inserted value.</returns>
    public int Add(int value)
    {
        // When the backing array is full, double its size.
        if (_length == _array.Length)
        {
            // Capacity grows 16, 32, 64 as values are appended.
            int[] expandedArray = new int[_length * 2];

            System.Array.Copy(_array, 0, expandedArray, 0, _length);

            _array = expandedArray;
        }

        _array[_length] = value;

        // Post-increment returns the slot just written, so the first Add returns 0.
        return _length++;
    }

    /// <summary>
    /// Copies the stored values into a new array.
    /// </summary>
    /// <returns>An array.</returns>
    public int[] ToArray()
    {
        // Only the first Count values are copied, never unused capacity.
        int[] result = new int[_length];

        System.Array.Copy(_array, 0, result, 0, _length);
        return result;
    }
}
