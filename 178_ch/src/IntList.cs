/// <summary>
/// Append-only list of ints backed by an array that starts at 16 slots and doubles when full.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get
        {
            return count;
        }
    }

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get
        {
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
            // For example, adding a 17th value copies the 16 stored slots into a 32-slot array.
            var array = new int[count * 2];
            System.Array.Copy(items, 0, array, 0, count);
            items = array;
        }

        items[count] = value;
        // Returns the index the value was stored at, then advances count.
        return count++;
    }

    public int[] ToArray()
    {
        var array = new int[count];
        System.Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
