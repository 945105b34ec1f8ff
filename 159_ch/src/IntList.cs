/*
 * Growable int list backed by an array that starts at 16 slots and doubles in size whenever an Add
 * finds it full.
 */
#pragma warning disable 1591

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
            int[] i = new int[count * 2];
            System.Array.Copy(items, 0, i, 0, count);
            items = i;
        }
        items[count] = value;
        // Returns the index the value was stored at, then advances count, so the first Add returns
        // 0.
        return count++;
    }

    public int[] ToArray()
    {
        int[] i = new int[count];
        System.Array.Copy(items, 0, i, 0, count);
        return i;
    }
}
