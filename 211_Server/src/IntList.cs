/*
 * Stores ints in an array that starts at 16 slots and doubles when full, copying the existing
 * items across.
 */
using System;

internal class IntList
{
    int[] items;
    int count;

    public int Count => count;

    public int this[int index] => items[index];

    public IntList() => items = new int[16];

    public int Add(int value)
    {
        if (count == items.Length)
        {
            var d = new int[count * 2];
            Array.Copy(items, 0, d, 0, count);
            items = d;
        }

        items[count] = value;
        // Returns the index the value was stored at, then advances the count.
        return count++;
    }

    public int[] ToArray()
    {
        var d = new int[count];
        Array.Copy(items, 0, d, 0, count);
        return d;
    }
}
