/*
 * Growable int list backed by an array that starts with 16 slots and doubles when full; ToArray
 * copies out just the used slots.
 */
using System;
internal class IntList
{
    private int[] items = new int[16];
    private int count = 0;

    public int Count => count;

    public int this[int index]
    {
        get
        {
            return items[index];
        }
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            int[] array = new int[count * 2];
            System.Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the index of the slot just filled, for example 0 for the first Add, then
        // advances count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        System.Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
