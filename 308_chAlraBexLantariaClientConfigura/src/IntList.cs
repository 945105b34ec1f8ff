/*
 * A growable list of ints backed by an array that starts with 16 slots and doubles when full;
 * ToArray copies out only the filled part.
 */
using System;

internal class IntList
{
    public int Count
    {
        get
        {
            return this.count;
        }
    }

    public int this[int index]
    {
        get
        {
            return this.items[index];
        }
    }

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            // When full, capacity doubles (for example 16 to 32) and existing values are copied
            // across.
            int[] destinationArray = new int[this.count * 2];
            Array.Copy(this.items, 0, destinationArray, 0, this.count);
            this.items = destinationArray;
        }

        this.items[this.count] = value;
        // Returns the new item's index, then advances count.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] destinationArray = new int[this.count];
        Array.Copy(this.items, 0, destinationArray, 0, this.count);
        return destinationArray;
    }

    private int[] items;

    private int count;
}
