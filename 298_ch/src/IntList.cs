/// <summary>
/// Growable list of ints that appends into a backing array, starting at 16 slots, and hands out a
/// trimmed copy.
/// </summary>
internal class IntList
{
    private int[] items;

    private int count;

    public int Count => count;

    public int this[int index] => items[index];

    public IntList()
    {
        items = new int[16];
    }

    public int Add(int value)
    {
        // When full, the array doubles in size: 16 used slots are copied into a new 32-slot array.
        if (count == items.Length)
        {
            int[] array = new int[count * 2];
            System.Array.Copy(items, 0, array, 0, count);
            items = array;
        }
        items[count] = value;
        // Returns the index where the value was stored, then increments the count.
        return count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[count];
        System.Array.Copy(items, 0, array, 0, count);
        return array;
    }
}
