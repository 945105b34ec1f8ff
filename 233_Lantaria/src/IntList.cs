/*
 * A growable int list backed by an array that starts at 16 slots and doubles when full; ToArray
 * copies out only the used slots.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;
    public int Count
    {
        get
        {
            return count;
        }
    }
    public int this[int index]
    {
        get
        {
            return items[index];
        }
    }

    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        // The 17th Add finds count equal to 16, so it copies into a 32-slot array.
        if (count == items.Length)
        {
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the stored item's index, then advances count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
