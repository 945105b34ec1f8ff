/*
 * Growable int list on an array starting at 16 slots; Add appends and returns the item's index,
 * and ToArray copies exactly Count items.
 */
using System;
using System.Security;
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
            // A full array doubles in size before the write, so the 17th Add copies 16 items into
            // a 32-slot array.
            int[] array = new int[this.count * 2];
            Array.Copy(this.items, 0, array, 0, this.count);
            this.items = array;
        }
        this.items[this.count] = value;
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[this.count];
        Array.Copy(this.items, 0, array, 0, this.count);
        return array;
    }
}
