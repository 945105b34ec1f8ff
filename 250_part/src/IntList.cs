internal class IntList
{
    private int[] items;

    private int count;

    public int Count => this.count;

    [System.Runtime.CompilerServices.IndexerName("Item")]
    public int this[int index] => this.items[index];

    public IntList()
    {
        this.items = new int[16];
    }

    public int Add(int value)
    {
        if (this.count == this.items.Length)
        {
            // Doubles capacity, so the initial 16 grows to 32, 64 and so on, keeping appends
            // amortized constant time.
            int[] array = new int[this.count * 2];
            System.Array.Copy(this.items, 0, array, 0, this.count);
            this.items = array;
        }
        this.items[this.count] = value;
        return this.count++;
    }

    public int[] ToArray()
    {
        int[] array = new int[this.count];
        System.Array.Copy(this.items, 0, array, 0, this.count);
        return array;
    }
}
