/*
 * Keeps a growable list of ints in an array that starts with 16 slots and doubles when full. Add
 * appends a value and ToArray copies out only the used part.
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
            int[] destinationArray = new int[this.count * 2];
            System.Array.Copy(this.items, 0, destinationArray, 0, this.count);
            this.items = destinationArray;
        }
        this.items[this.count] = value;
        // Returns the index the value was stored at before incrementing, so the first value added
        // gets 0 and the seventeenth gets 16.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] destinationArray = new int[this.count];
        System.Array.Copy(this.items, 0, destinationArray, 0, this.count);
        return destinationArray;
    }
}
