/// <summary>
/// Append-only list of ints kept in an array that starts with 16 slots and doubles when full, so
/// the 17th add copies into 32 slots.
/// </summary>
internal class IntList
{
    public int Count { get { return count; } }

    private int[] items;
    private int count;
    public int this[int index] { get { return items[index]; } }
    public IntList()
    {
        this.items = new int[16];
    }
    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            int[] a = new int[this.count * 2];
            global::System.Array.Copy(this.items, 0, a, 0, this.count);
            this.items = a;
        }
        this.items[this.count] = value;
        // Returns the index the value was stored at, then advances count.
        return this.count++;
    }
    public int[] ToArray()
    {
        int[] a = new int[this.count];
        global::System.Array.Copy(this.items, 0, a, 0, this.count);
        return a;
    }
}
