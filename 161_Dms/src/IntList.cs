using System;

internal class IntList
{
    private int[] items;

    private int count;

    public int Count => count;

    /// <summary>
    /// Indexes the backing array, so positions past Count but within capacity read stale zeros.
    /// </summary>
    public int this[int index] => items[index];

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling keeps appends amortized constant; starting from 16 the capacity goes 16,
            // 32, 64.
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the new item's position, so the first call yields 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
