/// <summary>
/// Stores ints in an array that starts at 16 slots and doubles when full; ToArray copies out only
/// the first Count items.
/// </summary>
internal class IntList
{
    int[] items;
    int count; 
    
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
            int[] a = new int[this.count * 2];
            System.Array.Copy(this.items, 0, a, 0, this.count);
            this.items = a;
        }
        this.items[this.count] = value;
        // Returns the slot just filled, then increments, so the first Add returns 0.
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] a = new int[this.count];
        System.Array.Copy(this.items, 0, a, 0, this.count);
        return a;
    }
}
