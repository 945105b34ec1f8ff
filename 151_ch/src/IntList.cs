/*
 * Growable int list: an array starting at 16 slots, doubled when full, with count marking how many
 * are used.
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
    [System.Runtime.CompilerServices.IndexerName("Item")]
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
        if (count == items.Length)
        {
            // Doubling keeps appends cheap on average; for example, a full 16-slot array grows to
            // 32.
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Post-increment returns the index the value was stored at, so the first Add returns 0.
        return count++;
    }
    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
