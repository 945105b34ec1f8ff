/*
 * Stores ints in an array that starts at 16 slots and doubles when full, so Add stays cheap;
 * ToArray copies out only the first count values.
 */
using System;
using Arction.WinForms.Charting;

class IntList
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
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }

        items[count] = value;

        // Post-increment returns the slot index just filled, for example 0 for the first value,
        // then bumps count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] valueArray = new int[count];
        System.Array.Copy(items, 0, valueArray, 0, count);

        return valueArray;
    }
}
