/*
 * Stores ints in an array that starts with 16 slots and doubles when full, so Add is amortized
 * constant time; ToArray copies out only the filled part.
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
            int[] c = new int[count * 2];
            Array.Copy(items, 0, c, 0, count);
            items = c;
        }
        items[count] = value;
        // Returns the index just written, then advances the count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] c = new int[count];
        Array.Copy(items, 0, c, 0, count);
        return c;
    }
}
