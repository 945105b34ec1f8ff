/*
 * Growable list of ints that appends values, reads them by index and copies the filled part out as
 * an array.
 */
using System;

internal class IntList
{
    private int[] items;
    private int count;
    public int Count => this.count;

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
            // When full, capacity doubles, e.g. 16 to 32.
            int[] larger = new int[this.count * 2];
            Array.Copy(this.items, 0, larger, 0, this.count);
            this.items = larger;
        }

        this.items[this.count] = value;
        // Returns the slot the value went into, then advances the count.
        return this.count++;
    }

    public int[] ToArray()
    {
        // The copy holds only the Count filled items, not spare capacity.
        int[] result = new int[this.count];
        Array.Copy(this.items, 0, result, 0, this.count);
        return result;
    }
}
