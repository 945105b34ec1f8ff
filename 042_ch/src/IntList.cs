/*
 * Growable list of ints in which Add stores the value at the next slot and returns that slot's
 * index, doubling the backing array when it is full. Count and ToArray cover only the first count
 * slots.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get { return count; }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get { return items[index]; }
    }

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling means the default 16 slots become 32 on the seventeenth Add.
            var grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        var copy = new int[count];
        Array.Copy(items, 0, copy, 0, count);
        return copy;
    }
}
