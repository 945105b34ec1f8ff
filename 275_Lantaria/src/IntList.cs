using System;
/// <summary>
/// Growable int list that starts with room for 16 values and doubles its capacity when full.
/// </summary>
internal class IntList
{
    public int Count
    {
        get
        {
            return count;
        }
    }
    public int this[int index]
    {
        get
        {
            // Positions at or beyond Count, up to capacity, read stale zeros without throwing.
            return items[index];
        }
    }
    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling keeps appends cheap on average, e.g. capacity 16 becomes 32 on the 17th
            // add.
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        // Returns the position the value was stored at.
        return count++;
    }
    public int[] ToArray()
    {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
    private int[] items;
    private int count;
}
