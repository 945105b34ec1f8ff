/*
 * Growable list of ints kept in an array that starts with 16 slots and doubles when full. Add
 * returns each value's index, and ToArray copies out only the filled part.
 */
using System;

internal class IntList
{
    private int[]  items;

    private int count;

    public int Count {
        get {
            return count;
        }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this [int index] {
        get {
            return items [index];
        }
    }

    public IntList()
    {
        items = new int [16];
    }

    public int Add(int value)
    {
        if (count == items.Length) {
            int[] grown = new int [count * 2];
            Array.Copy (items, 0, grown, 0, count);
            items = grown;
        }
        items [count] = value;
        // Returns the index just written, then moves count past it.
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int [count];
        Array.Copy (items, 0, result, 0, count);
        return result;
    }
}
