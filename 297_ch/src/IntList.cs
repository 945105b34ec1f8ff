using System;

internal class IntList
{
    private int[] items;

    private int count;

    public int Count => count;

    /// <summary>
    /// Reads the backing array directly, so indexes from Count up to capacity return stale or zero
    /// slots instead of throwing.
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
            // Doubling keeps appends amortized constant; 16 grows to 32, then 64.
            int[] grown = new int[count * 2];
            Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
