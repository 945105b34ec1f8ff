/// <summary>
/// A growable int list: Add appends, doubling the backing array from 16 slots when full, the
/// indexer reads stored items, and ToArray copies out exactly Count items.
/// </summary>
class IntList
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
    /* -------------------- constructor without arguments -------------------- */
    public IntList()
    {
        items = new int[16];
    }
    /* -------------------- add elements to dynamic array -------------------- */
    public int Add(int value)
    {
        if (count == items.Length)
        {
            // Doubling keeps appends cheap on average; for example, the 17th Add grows 16 slots to
            // 32.
            int[] c = new int[count * 2];
            System.Array.Copy(items, 0, c, 0, count);
            items = c;
        }
        items[count] = value;
        // Returns the index where the value was stored, then advances count.
        return count++;
    }
    /* -------------------- return array in int type -------------------- */
    public int[] ToArray()
    {
        int[] c = new int[count];
        System.Array.Copy(items, 0, c, 0, count);
        return c;
    }
}
