/*
 * A growable list of ints backed by an array that starts with 16 slots and doubles in size when
 * full, so 16 becomes 32; ToArray copies out only the slots in use.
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
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the index just written, then advances count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
