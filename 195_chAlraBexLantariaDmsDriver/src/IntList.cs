/// <summary>
/// Growable int list whose backing array doubles when full; Add returns each value's index and
/// ToArray copies exactly Count values.
/// </summary>
internal class IntList
{
    private int[] items;
    private int count;

    public int Count
    {
        get
        {
            return this.count;
        }
    }

    [global::System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index]
    {
        get
        {
            return this.items[index];
        }
    }

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            // Capacity starts at 16 and never reaches zero, so doubling always grows it: 16, 32,
            // 64.
            int[] array = new int[this.count * 2];
            global::System.Array.Copy(this.items, 0, array, 0, this.count);
            this.items = array;
        }
        this.items[this.count] = value;
        // The post-increment returns the slot just written, so the first Add yields 0.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[this.count];
        global::System.Array.Copy(this.items, 0, array, 0, this.count);
        return array;
    }
}
