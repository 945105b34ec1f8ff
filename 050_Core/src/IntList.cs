/// <summary>
/// Growable list of ints kept in an array that starts with 16 slots and doubles when full. Add
/// returns the index it wrote, and ToArray copies out exactly Count items.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get { return count; }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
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
            // Doubling never gets stuck at zero because capacity starts at 16, so 16 becomes 32,
            // then 64.
            int[] grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }

        items[count] = value;

        return count++;
    }

    public int[] ToArray()
    {
        int[] result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
