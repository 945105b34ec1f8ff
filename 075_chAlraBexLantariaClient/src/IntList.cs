/*
 * A growable list of ints kept in an array that doubles in size when full, with indexed reads and
 * a copy out trimmed to Count.
 */
using System;

internal class IntList
{
    private Int32[] items;
    private int count;

    public int Count
    {
        get { return count; }
    }

    public int this[int index]
    {
        get { return items[index]; }
    }

    public IntList()
    {
        items = new Int32[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Capacity starts at 16, so doubling gives 32, then 64, and never a zero length.
            Int32[] interiorArray = new Int32[count * 2];
            Array.Copy(items, 0, interiorArray, 0, count);
            items = interiorArray;
        }
        items[count] = value;
        // Returns the slot the value was stored in, then moves count past it.
        return count++;
    }

    public Int32[] ToArray()
    {
        Int32[] objArray = new Int32[count];
        Array.Copy(items, 0, objArray, 0, count);
        return objArray;
    }
}
