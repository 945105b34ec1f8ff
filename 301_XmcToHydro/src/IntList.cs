/*
 * Growable list of ints: Add appends into a backing array that doubles when full, and ToArray
 * copies out exactly the used prefix as a new array.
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

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get
        {
            return this.items[index];
        }
    }

    public IntList()
    {
        this.items = new int[0x10];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            // Capacity starts at 16 and doubles, so the 17th Add copies the 16 used slots into a
            // new 32-slot array.
            int[] pldest = new int[this.count * 2];
            Array.Copy(this.items, 0, pldest, 0, this.count);
            this.items = pldest;
        }
        this.items[this.count] = value;
        // Returns the index the value was stored at, then increments the count.
        return this.count++;
    }

    public int[] ToArray()
    {
        int num = 0;
        int[] pldest = new int[this.count];
        Array.Copy(this.items, num, pldest, num, this.count);
        return pldest;
    }
}
