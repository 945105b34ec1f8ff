/// <summary>
/// Growable list of ints whose backing array starts at 16 slots and doubles, copying the used part,
/// whenever Add finds it full. Add returns the index it stored the value at, and ToArray returns a
/// copy trimmed to Count.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count => count;
    public int this[int index] => items[index];

    public IntList() => items = new int[16];
    public int Add(int value)
    {
        if (count == items.Length)
        {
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
