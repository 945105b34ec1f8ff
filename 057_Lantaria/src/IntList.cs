/*
 * Growable int list: it starts with 16 slots and doubles its array when full, so Add stays cheap,
 * and ToArray copies out only the filled part.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get { return this.count; }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] {
        get { return this.items[index]; }
    }

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            int[] c = new int[this.count*2];
            Array.Copy(this.items, 0, c, 0, this.count);
            this.items = c;
        }
        this.items[this.count] = value;
        // The post-increment returns the slot just written (0 for the first Add) and then grows
        // the count.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] c = new int[this.count];
        Array.Copy(this.items, 0, c, 0, this.count);
        return c;
    }
}
