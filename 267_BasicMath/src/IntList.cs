/// <summary>
/// Stores ints in an array that starts with 16 slots and doubles when full. ToArray returns a copy
/// cut to Count.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get { return count; }
    }

    public int this[int index]
    {
        get { return items[index]; }
    }

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);

            items = grown;
        }

        items[count] = value;

        // Returns the index of the slot just filled, then increases the count, so the first value
        // gets 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
