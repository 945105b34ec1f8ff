using System;
/// <summary>
/// Growable int list; capacity starts at 16 and doubles when full, so 17 adds grow it once to 32.
/// </summary>
internal class IntList
{
    private int[] items;

    private int count;

    /// <summary>
    /// Indexer does not check against Count, only the backing array length.
    /// </summary>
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
            int[] array = new int[count * 2];
            Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the new item's index, which equals the count before this add.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
