/*
 * Growable int list: Add appends and returns the element's index, and ToArray copies out only the
 * first Count slots.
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
        int[] b;
        if (count == items.Length)
        {
            // When full, the backing array doubles, e.g. 16 slots become 32 on the 17th Add.
            b = new int[count * 2];
            System.Array.Copy(items, 0, b, 0, count);
            items = b;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        int[] b = new int[count];
        System.Array.Copy(items, 0, b, 0, count);
        return b;
    }
}
