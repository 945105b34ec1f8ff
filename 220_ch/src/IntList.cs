/*
 * Growable int list on an array that starts at 16 slots and doubles when full; ToArray copies out
 * only the used items.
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
            Array.Copy(
                       items, 0,
                       c, 0,
                       count);
            items = c;
        }

        items[count] = value;
        // Returns the index the value was stored at, so the first Add returns 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] c = new int[count];
        Array.Copy(
                   items, 0,
                   c, 0,
                   count);
        return c;
    }
}
