/*
 * Growable list of ints backed by an array that starts at sixteen slots and doubles when full.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;

    public int Count => count;

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] => items[index];

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling means the seventeenth Add copies 16 items into 32 slots.
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        // Returns the slot just written before advancing count, so the first Add returns 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
