/// <summary>
/// Stores ints in an array that starts at 16 slots and doubles when full; Add returns each value's
/// index, and ToArray copies only the filled part.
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

    [System.Runtime.CompilerServices.IndexerName("Item")]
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
			// At count 16 this allocates 32 slots, then 64 the next time it fills.
			int[] array = new int[this.count * 2];
			System.Array.Copy(this.items, 0, array, 0, this.count);
			this.items = array;
		}
		this.items[this.count] = value;
		// Returns the slot just written, then advances count, so the first Add yields 0.
		return this.count++;
	}

    public int[] ToArray()
    {
        int[] array = new int[this.count];
        System.Array.Copy(this.items, 0, array, 0, this.count);
        return array;
    }
}
