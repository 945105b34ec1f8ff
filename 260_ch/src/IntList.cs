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
            // Only the array bounds are checked, not Count, so an index from Count up to capacity
            // returns 0 instead of throwing.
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
            // Doubling never yields zero because capacity starts at 16, giving 16, 32, 64.
            int[] array = new int[count * 2];
            System.Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the position the value was stored at.
        return count++;
    }
    public int[] ToArray()
    {
        int[] array = new int[count];
        System.Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
