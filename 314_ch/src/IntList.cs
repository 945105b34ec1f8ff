/*
 * Append-only int list over an array that starts with 16 slots and doubles when full, so capacity
 * grows 16, 32, 64 and so on.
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

    public int this[int index]
    {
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
            int[] target = new int[this.count * 2];
            Array.Copy(this.items, 0, target, 0, this.count);
            this.items = target;
        }
        this.items[this.count] = value;
        // Returns the slot just filled before bumping the count, so the first Add returns 0.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] target = new int[this.count];
        Array.Copy(this.items, 0, target, 0, this.count);
        return target;
    }
}
