/// <summary>
/// Append-only list of ints over an array that starts with 16 slots and doubles its length whenever
/// an Add finds it full; ToArray copies only the Count used slots.
/// </summary>
class IntList
{

    private  int[] items;
    private  int count;

    public int Count { get { return count; } }
    public int this[int index] { get { return items[index]; } }

    public IntList()
    {
        items = new int[16];
    }
    public int Add(int value)
    {
        if (count == items.Length)
        {
            var grown = new int[count * 2];
            System.Array.Copy(items, 0, grown, 0, count);
            items = grown;
        }
        items[count] = value;
        // Returns the slot just filled before bumping count, so the first Add yields 0.
        return count++;
    }
    public int[] ToArray()
    {
        var result = new int[count];
        System.Array.Copy(items, 0, result, 0, count);
        return result;
    }
}
