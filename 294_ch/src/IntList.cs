/*
 * Keeps a growable list of ints in an array that starts with 16 slots; Add returns each value's
 * index, and ToArray copies out only the filled part.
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
        if (count == items.Length)
        {
            // Doubles the capacity when the array is full, so the 17th Add grows 16 slots to 32.
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
