/// <summary>
/// Growable list of ints that is only appended to. Storage starts at 16 slots and doubles when
/// full, copying the existing values over, so the 17th Add grows it to 32. Add returns the index
/// where the value was stored. ToArray returns a new copy trimmed to Count.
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
            System.Array.Copy(items, 0, array, 0, count);
            items = array;
        }

        items[count] = value;
        return count++;
    }
    public int[] ToArray()
    {
        int[] array = new int[count];
        System.Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
