/*
 * A growable list of ints stored in an array that starts with 16 slots and doubles its size each
 * time it fills.
 */
using System;

internal class IntList
{
    private int[] items;

    private int count;

    public int Count => count;

    public int this[int index] => items[index];

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            int[] grownItems = new int[count * 2];
            Array.Copy(items, 0, grownItems, 0, count);
            items = grownItems;
        }
        items[count] = value;
        // Returns the index the value was written to, then moves count past it.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
