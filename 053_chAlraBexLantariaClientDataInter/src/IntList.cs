/// <summary>
/// Growable list of ints: Add writes into a backing array that starts at 16 slots and doubles when
/// full, and ToArray copies out only the filled part.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count => count;

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] => items[index];

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        if (count == items.Length)
        {
            var array = new int[count * 2];
            System.Array.Copy(items, 0, array, 0, count);
            items = array;
        }

        items[count] = value;
        // Returns the slot the value went into, then advances count, so the first Add returns 0.
        return count++;
    }

    public int[] ToArray()
    {
        var array = new int[count];
        System.Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
