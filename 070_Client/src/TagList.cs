using System;

internal class TagList
{
    /// <summary>
    /// Starts at 16 slots, so doubling never yields zero capacity.
    /// </summary>
    private int[] items = new int[16];
    private int count;
    /// <summary>
    /// The number of values in the tag list.
    /// </summary>
    public int Count => this.count;
    /// <summary>
    /// Gets the value stored at the given position in the tag list.
    /// </summary>
    /// <returns>Returns the value at position
    /// <paramref name="index" />.</returns>
    public int this[int index] => this.items[index];
    /// <summary>
    /// Adds a value to the tag list.
    /// </summary>
    /// <returns>The index of the value added to the list.</returns>
    /// <param name="value">The value to add.</param>
    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            // Capacity doubles when full, so 16 grows to 32, then 64; appends stay amortized
            // constant time.
            int[] int32 = new int[this.count * 2];
            Array.Copy(items, 0, int32, 0, this.count);
            this.items = int32;
        }
        this.items[this.count] = value;
        // Returns the pre-increment count, which is the index just written.
        return this.count++;
    }
    /// <summary>
    /// Creates a copy of the tag list.
    /// </summary>
    /// <returns>A copy of the current tag list.</returns>
    public int[] ToArray()
    {
        int[] int32 = new int[this.count];
        // Copies only the first count slots, so unused capacity never leaks into the result; an
        // empty list gives a zero-length array.
        Array.Copy(items, 0, int32, 0, this.count);
        return int32;
    }
}
